using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Summary description for PrincipalType.
    /// </summary>
    [ComVisible(false)]
    public enum PrincipalType
    {
        /// <summary>
        /// Starts at 1, so 0 is not a defined value.
        /// </summary>
        User    =1,
        /// <summary>
        /// A group principal.
        /// </summary>
        Group   =2,
        /// <summary>
        /// Neither a user nor a group.
        /// </summary>
        Neither =3,
    }
}
