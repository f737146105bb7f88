namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Contains information about what happens to the member on import.
    /// </summary>
    /// <example>This example shows how to use the <see cref="DestinationDimensionInfo"/> to control 
    /// the import operation as to do not update non-leaf members with negative values.
    /// <code>
    /// DestinationDimensionInfo theDestinationDimension = ExportImportFactData.DestinationDimensions[1];
    /// CubeMembersCollection toBeExcludedSet = theDestinationDimension.ExludeMembers;
    /// Api.Dimension inventoryDimension = myDatabase.Dimensions["Inventory"];
    /// // add non-leaf Api.Member members to the collection.
    /// for (int i = 0; i &lt; inventoryDimension.Members.Count; i++)
    /// {
    ///     selroTo.Api.Member m = inventoryDimension.Members[i];
    ///     if (m.Type != selroTo.Api.MemberType.Detail)
    ///     {
    ///         toBeExcludedSet.Add(m);
    ///     }
    /// }</code>
    /// </example>
    [ComVisible(false)]
    public interface DestinationDimensionInfo
    {
        /// <summary>
        /// The cube dimension this import rule applies to; it is fixed once the rule is made.
        /// </summary>
        CubeDimension Dimension { 
            get;
        }

        /// <summary>
        /// Chooses whether new members come from the import file, the cube, or both; the default is
        /// Both.
        /// </summary>
        ImportDimensionType ImportType
        {  get; set;}

        /// <summary>
        /// Gets the collection of Api.Members. The members in this collection are 
        /// excluded from the import.
        /// </summary>
        CubeMembersCollection ExludeMembers 
        {
            // The set is read-only as a reference, but its contents are changed in place with Add
            // and Remove, as the example shows.
            get;
        }

    }
}
