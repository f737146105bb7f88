using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Represents an access right of a security group on a slice
    /// </summary>
    [ComVisible(false)]
    public interface SliceAccessRightGroup : AccessRight, INotifyObject, IChangeable
    {
        /// <summary>
        /// Gets the slice the access right applies to
        /// </summary>
        Slice Target
        {
            // Target and Principal are read-only, so an access right stays bound to one slice and
            // one group; only Access can be changed.
            get;
        }
        /// <summary>
        /// Gets the security group granted the access right
        /// </summary>
        SecurityGroup Principal
        {
            get;
        }
        /// <summary>
        /// Gets or sets the access level
        /// </summary>
        MetaAccess Access
        {
            get;
            // Access is the only writable member; the type also inherits IChangeable, which
            // suggests changes are tracked through it.
            set;
        }
    }
}
