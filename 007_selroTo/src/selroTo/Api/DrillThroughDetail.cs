namespace selroTo.Api
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Stores info about one step of fact drill through maintain.
    /// </summary>
    [ComVisible(false)]
    public interface DrillThroughDetail
    {
        /// <summary>
        /// Field name in either remote database or current local database replica.
        /// </summary>
        string Field
        { get;}

        /// <summary>
        /// Field value in remote database or current local database replica.
        /// </summary>
        string Val
        { get;}

        /// <summary>
        /// Indicates whether the value is dimension member id or does not.
        /// </summary>
        bool Dimension
        { get;}

    }
}
