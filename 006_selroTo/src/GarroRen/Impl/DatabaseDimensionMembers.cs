/*
 * Lists every member of one database dimension, loading member metadata from the server through
 * the connection proxy and building DatabaseDimensionMember objects from it. NewItem creates
 * members that are not yet saved. They are saved only through InsertBefore, which asks the server
 * to add them and then gets the new Id by looking up the member's name in this collection.
 * Removals delete the member on the server before removing the local entry.
 */
namespace selroTo.GarroRen.Impl
{
	using System;
	using System.Collections.Generic;
	using selroTo.Api;

	class DatabaseDimensionMembers : ResettableIncrementalMetaCollection<Member, MemberInfo, MembersArray>, Api.Members, IRefMetaCollection<Member>
	{
		protected DatabaseDimension m_dimension;
		protected MemberAliasResolveAmongAllMembers<Member, AliasGroup> m_resolver;
		DatabaseDimensionAliasGroups m_ags;

		public DatabaseDimensionMembers(DatabaseDimension dimension, DatabaseDimensionAliasGroups ags)
			: base(dimension.Connection)
		{
			m_dimension = dimension;
			m_ags = ags;
			m_resolver = new MemberAliasResolveAmongAllMembers<Member, AliasGroup>(this, ags);
		}

        internal MemberAliasResolveAmongAllMembers<Member, AliasGroup> Resolver 
        {
            get { return m_resolver; }
        }

		public Member Resolve(string idExpression)
		{
			return m_resolver.Resolve(idExpression);
		}

		public bool TryResolve(string idExpression, out Member member)
		{
			return m_resolver.TryResolve(idExpression, out member);
		}

		public Member TryResolve(string idExpression)
		{
			return m_resolver.TryResolve(idExpression);
		}

		#region ICollectionDescription Members

		public override string ContainingElementKind
		{
			get { return Localization.MEMBER; }
		}

		public override string TargetCollectionKind
		{
			get { return Localization.Database_ALL_MEMBERS; }
		}

		#endregion

		#region IMembers Members

		/// <summary>
		/// The returned member has no Id and is not in the collection until it is passed to Add or
		/// to an InsertBefore overload.
		/// </summary>
		public Member NewItem(string name)
		{
			return new DatabaseDimensionMember(m_dimension, name, m_ags);
		}

		Member IRefMetaCollection<Member>.Add(string name)
		{
			throw new NotSupportedException();
		}

		public void InsertAt(int index, Member member)
		{
			InsertBefore(this[index], member);
		}

		/// <summary>
		/// A null, empty or unknown id leaves beforeMember null, so the member is appended at the
		/// end; for example, InsertBefore("", m) behaves like Add(m).
		/// </summary>
		public void InsertBefore(string beforeMemberId, Member member)
		{
			Member beforeMember = null;
			if (!String.IsNullOrEmpty(beforeMemberId)) {
				TryGetValue(beforeMemberId, out beforeMember);
			}
			InsertBefore(beforeMember, member);
		}

		public void InsertBefore(Member beforeMember, Member member)
		{
			// Only members without an Id are sent to the server; a member that already has an Id
			// is left as it is, without error.
			if (String.IsNullOrEmpty(member.Id)) {
				try {
                    selroToConnection impl = (selroToConnection)Connection;
					if (null != beforeMember)
                        impl.Proxy.AddItem(member, ((InternalObject)beforeMember).InternalId);
					else
                        ((selroToConnection)Connection).Proxy.AddItem(member, impl.Proxy.InsertAtEnd);
				} catch {
					throw;
                }
                ((ResettableObject)member).Id = this[member.Name].Id;
                
				// The new Id was copied from the collection entry found by member.Name; if it is
				// still empty, the add counts as failed.
				if (String.IsNullOrEmpty(member.Id)) {
					throw new garroRenException("exAddItemFailed", null, new object[] { member.Name });
				}
			}
		}

		public override void Add(Member item)
		{
			this.InsertBefore((Member)null, item);
		}

		public override void RemoveAt(int nIndex)
		{
			// The member at that index is deleted on the server first, and the local entry is
			// removed only when that call returns.
			Member member = this.List[nIndex];
			((selroToConnection)Connection).Proxy.Delete(member);
			base.RemoveAt(nIndex);
		}

		public override void RemoveAt(string id)
		{
			Member member;
			if (TryGetValue(id, out member)) {
				((selroToConnection)Connection).Proxy.Delete(member);
				base.RemoveAt(id);
			}
		}

		protected override MemberInfo LoadObjectMeta(string memberId)
		{
			// Fetches the metadata of a single member id from the server.
			return ((selroToConnection)m_connection).Proxy.Member(m_dimension.Id, memberId);
		}

		protected override System.Collections.Generic.ICollection<MemberInfo> LoadObjectsMeta()
		{
			// Returns the metadata of all the dimension's members from one proxy call.
			MemberInfo[] mbrs = ((selroToConnection)m_connection).Proxy.DimensionMembers(m_dimension.Id);
			return mbrs;
		}

		protected override Member CreateObject(MemberInfo mbi)
		{
			return new DatabaseDimensionMember(m_dimension, mbi, m_ags);
		}
		#endregion
	}
}
