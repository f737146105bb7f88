/*
 * Typed read-only array of group-user links; the members marked new re-declare the inherited ones
 * with SecurityGroupUser types.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    [ComVisible(false)]
    public interface SecurityGroupUsersArray : MetaArray, IArray<SecurityGroupUser>
    {
        new SecurityGroupUser this[int index]
        { get;}

        new int Count
        { get;}

        new SecurityGroupUser[] ToArray();

        new IEnumerator<SecurityGroupUser> GetEnumerator();
    }
}
