using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Fact record types. A typical drill through operation dive by forming relational SQL query into several intermediate
    /// subqueries. These subqueries produce sequence of relational fact data records these records returned in many-to-one coupling with cube cells.
    /// </summary>
    [ComVisible(false)]
    public enum DrillThroughRecordType
    {
        /// <summary>
        /// The original fact value.
        /// </summary>
        OriginalPoint = 0,
        /// <summary>
        /// The aggregate fact value.
        /// </summary>
        HierarchyPoint = 1,
        /// <summary>
        /// Rollup fact value.
        /// </summary>
        RollupPoint	= 2,
        /// <summary>
        /// The detail fact points.
        /// </summary>
        DetailPoint	   = 3,
        /// <summary>
        /// The end of set marker
        /// </summary>
        EndPoint = 4
    };
}
