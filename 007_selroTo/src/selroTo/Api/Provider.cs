using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Summary description for Provider.
    /// </summary>
    [ComVisible(false)]
    public enum Provider
    {
        /// <summary>
        /// The first value, 0, is the default.
        /// </summary>
        selroTo,
        /// <summary>
        /// Access path through ADO.
        /// </summary>
        selroToAdo,
        /// <summary>
        /// Placed last, so it is not the default.
        /// </summary>
        Unknown,
    }
}
