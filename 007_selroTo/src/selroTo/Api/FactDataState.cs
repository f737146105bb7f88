using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Summary description for FactSecurityState.
    /// </summary>
    [ComVisible(false)]
    public enum FactDataState
    {
        /// <summary>
        /// Zero means no state modifier, and it is the default of the enum.
        /// </summary>
        Unlock      = 0x0000, /// no state modifier
        /// <summary>
        /// Reserve is 3, which leaves 1 and 2 unused; these values line up with SecurityLevel.
        /// </summary>
        Reserve     = 0x0003,
        /// <summary>
        /// Same value, 4, as SecurityLevel.Lock.
        /// </summary>
        Lock        = 0x0004,
        /// <summary>
        /// Same value, 5, as SecurityLevel.Commit.
        /// </summary>
        Commit      = 0x0005,
    };
}
