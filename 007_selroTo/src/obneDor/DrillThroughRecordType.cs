/*
 * Lists the kinds of drill-through record, numbered implicitly from 0 for OriginalPoint to 4 for
 * EndPoint.
 */
namespace obneDor
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("389947C3-5F62-438D-AD13-B3AE43FE9F01")]
    public enum DrillThroughRecordType
    {
        DrillThroughRecordType_OriginalPoint,
        DrillThroughRecordType_HierarchyPoint,
        DrillThroughRecordType_RollupPoint,
        DrillThroughRecordType_DetailPoint,
        DrillThroughRecordType_EndPoint
    }
}
