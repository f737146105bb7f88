namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    using System.Diagnostics.CodeAnalysis;
    
    /// <summary>
    /// Stores info about one relational fact data record.
    /// You can obtainin it by calling <see cref="Cube.GetFactDrillThrough"/> method. 
    /// </summary>
    [ComVisible(false)]
    public interface DrillThroughRecord
    {
        /// <summary>
        /// Returns one of record types. 
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
        DrillThroughRecordType Type
        { get;}

        /// <summary>
        /// Record numeric or string value.
        /// </summary>
        FactValue Val
        { get;}

        /// <summary>
        /// The collection of details.
        /// </summary>
        DrillThroughDetails Details
        { get;}

        /// <summary>
        /// The fact coordinate in termns of dimension members.
        /// </summary>
        Coordinate Point
        { get;}

        /// <summary>
        /// Indicates whether the record numeric value may be overrided or does not.
        /// </summary>
        bool Editable
        { get;}

    }
}
