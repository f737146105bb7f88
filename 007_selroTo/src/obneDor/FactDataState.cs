/*
 * Lists fact data lock states: Unlock is 0 and Reserve is set to 3, so Lock follows as 4 and
 * Commit as 5.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("3D35E179-F005-42A7-9FE6-DBCA13A96C3F")]
    public enum FactDataState
    {
        FactDataState_Unlock,
        FactDataState_Reserve = 3,
        FactDataState_Lock,
        FactDataState_Commit
    }
}
