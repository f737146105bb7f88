/*
 * Links one user to one group; being a SecurityUser itself, it also carries the principal members.
 */
namespace selroTo.Api
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public interface SecurityGroupUser : SecurityUser
    {
        SecurityUser User { get ; }

        SecurityGroup Group { get; }
    }
}
