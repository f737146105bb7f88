using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Summary description for MetaAccess.
    /// </summary>
    [ComVisible(false)]
    public enum MetaAccess
    {
        /// <summary>
        /// No access.
        /// </summary>
        None      = 0x0,
        /// <summary>
        /// Read-only access.
        /// </summary>
        Read      = 0x1,
        /// <summary>
        /// May add items.
        /// </summary>
        Add       = 0x2,
        /// <summary>
        /// Full design access, the highest level.
        /// </summary>
        Design    = 0x3,
    };
}
