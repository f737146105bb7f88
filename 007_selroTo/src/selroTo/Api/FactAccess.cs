using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Summary description for FactAccess.
    /// </summary>
    [ComVisible(false)]
    public enum FactAccess
    {
        /// <summary>
        /// No access to fact values.
        /// </summary>
        None  = 0x0,
        /// <summary>
        /// Values are bit flags: Read is 1 and Write is 2, so 3 means both.
        /// </summary>
        Read  = 0x1,
        /// <summary>
        /// Write is kept apart from Read so a caller can hold write access without read.
        /// </summary>
        Write = 0x2,
    };
}
