/*
 * Editable and resolvable collection of the members of a dimension. NewItem creates a member by
 * name, and InsertAt or InsertBefore place an existing member by index, by the id of the member
 * that follows, or by that member itself.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace selroTo.Api
{
    [ComVisible(false)]
    public interface Members : IEditableMetaCollection<Member>, IObjectResolve<Member>, INotifyCollection<MembersArray>
    {
        [SuppressMessage("Microsoft.Design", "CA1020:AvoidNamespacesWithFewTypes", MessageId = "selroTo.Api")]
        Member NewItem(String name);
        
        void InsertAt(int index, Member member);

        void InsertBefore(String beforeMemberId, Member member);

        void InsertBefore(Member beforeMember, Member member);
    }
}
