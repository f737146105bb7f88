using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Summary description for MemberType.
    /// </summary>
    [ComVisible(false)]
    public enum MemberType
    {
        /// <summary>
        /// Zero means Detail, so a member is a leaf by default.
        /// </summary>
        Detail      = 0x0,
        /// <summary>
        /// A member whose value comes from its children.
        /// </summary>
        Aggregate   = 0x1,
    }
}
