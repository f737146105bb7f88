/*
 * Typed read-only array of security users, passed to the SecurityUsers add and delete handlers;
 * new hides inherited members with SecurityUser-typed indexer, count, copy and enumerator.
 */
namespace selroTo.Api
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for SecurityUsersArray.
    /// </summary>
    [ComVisible(false)]
    public interface SecurityUsersArray: MetaArray, IArray<SecurityUser>
    {
        new SecurityUser this[int index]
        { get;}

        new int Count
        { get;}

        new SecurityUser[] ToArray();

        new IEnumerator<SecurityUser> GetEnumerator();
    }
}
