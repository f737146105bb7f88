using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Every user and group of a database in one read-only list, the source of the group, user
    /// and group-member collections.
    /// </summary>
    [ComVisible(false)]
    public interface SecurityPrincipals : IMetaCollection<SecurityPrincipal>
    {
    }
}
