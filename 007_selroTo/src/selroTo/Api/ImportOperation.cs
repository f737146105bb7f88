using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Summary description for ImportOperation.
    /// </summary>
    [ComVisible(false)]
    public enum ImportOperation
    {
        /// <summary>
        /// Replaces existing values; zero, so it is the default.
        /// </summary>
        Set = 0,
        /// <summary>
        /// Adds to existing values.
        /// </summary>
        Accumulate = 1,
        /// <summary>
        /// Clears the values.
        /// </summary>
        Clear = 2,
    }
}
