/*
 * Access levels numbered 0 for None to 5 for Commit; Lock and Commit have the same values, 4 and
 * 5, as in FactDataState.
 */
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    [ComVisible(false)]
    public enum SecurityLevel
    {
        None =0x0,
        Read =0x1,
        Safe =0x2,
        Full =0x3,
        Lock =0x4,
        Commit =0x5,
    };
}
