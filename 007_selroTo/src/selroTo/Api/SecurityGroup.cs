/*
 * Group principal with its member users; ContainUser tests membership by user name string.
 */
namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for SecurityGroup.
    /// </summary>
    [ComVisible(false)]
    public interface SecurityGroup : SecurityPrincipal
    {
        bool ContainUser(String userName);

        SecurityGroupUsers Users { get; }
    }
}
