/*
 * Typed read-only array of members. FindMembersByLevel and Member.Parents return it, and Members
 * add and delete handlers receive it.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    [ComVisible(false)]
    public interface MembersArray : MetaArray, IArray<Member>
    {
        new Member this[int index]
        { get;}

        new int Count
        { get;}

        new Member[] ToArray();

        new IEnumerator<Member> GetEnumerator();
    }
}
