/*
 * Typed read-only array of security groups, passed to the add and delete handlers of
 * SecurityGroups; new hides inherited members with SecurityGroup-typed indexer, count, copy and
 * enumerator.
 */
namespace selroTo.Api
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for SecurityGroupsArray.
    /// </summary>
    [ComVisible(false)]
    public interface SecurityGroupsArray: MetaArray, IArray<SecurityGroup>
    {
        new SecurityGroup this[int index]
        { get;}

        new int Count
        { get;}

        new SecurityGroup[] ToArray();

        new IEnumerator<SecurityGroup> GetEnumerator();
    }
}
