/*
 * Grants one SecurityGroup (Principal) a MetaAccess level on one Dimension (Target); only Access
 * can be set.
 */
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    [ComVisible(false)]
    public interface DimensionAccessRightGroup : AccessRight
    {
        Dimension Target { get; }
        SecurityGroup Principal { get; }
        MetaAccess Access { get; set; }
    }
}
