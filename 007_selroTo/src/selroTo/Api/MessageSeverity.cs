using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Enumeration of message severities.
    /// </summary>
    [ComVisible(false)]
    public enum MessageSeverity {
        /// <summary>
        /// Ordered from least to most severe.
        /// </summary>
        Info,
        /// <summary>
        /// Above Info.
        /// </summary>
        Warning,
        /// <summary>
        /// Above Warning.
        /// </summary>
        Error,
        /// <summary>
        /// The highest severity.
        /// </summary>
        Fatal
    }
}
