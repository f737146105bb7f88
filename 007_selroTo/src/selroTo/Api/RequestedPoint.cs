namespace selroTo.Api
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for RequestedPoint.
    /// </summary>
    [ComVisible(false)]
    public interface RequestedPoint
    {
        /// <summary>
        /// Returns an array of members defining a point.
        /// </summary>
        CubeMembersArray Members
        { get;}

        /// <summary>
        /// An original detail requested point.
        /// </summary>
        DrillThroughRecord Original
        { get;}

        /// <summary>
        /// A collection of aggregate requested points the original detail point lies in.
        /// </summary>
        DrillThroughRecords Aggregates
        { get;}

        /// <summary>
        /// A collection of rollup requested points.
        /// </summary>
        DrillThroughRecords Rollups
        { get;}

        /// <summary>
        /// A collection of detail points the original point aggegates.
        /// </summary>
        DrillThroughRecords Values
        { get;}

    }
}
