using System;
using System.Collections.Generic;
using selroTo.Api;
using selroTo.Api.Old;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Collection of all members of a specific cube dimension; items load from the server on demand
	/// and are resolved by alias against every member of the dimension.
	/// </summary>
	internal class CubeDimensionSpecificMembers: 
		ResettableIncrementalMetaCollection<CubeMember, MemberInfo, CubeMembersArray>,
		CubeMembers
	{
		protected CubeDimensionSpecific m_Dimension;

		#region Resolution

		protected MemberAliasResolveAmongAllMembers<CubeMember, CubeAliasGroup> m_Resolver;

		internal CubeDimensionSpecificMembers(CubeDimensionSpecific dimension, CubeDimensionSpecificAliasGroups ags):
			base(dimension.Connection)
		{
			m_Dimension = dimension;
			// The resolver is handed this collection, so alias resolution searches the same
			// members this collection loads.
			m_Resolver = new MemberAliasResolveAmongAllMembers<CubeMember, CubeAliasGroup>(this,ags);
		}

		#endregion

		#region Members IMetaCollection<Member> implementation

		Member IMetaCollection<Member>.this[int index]
		{
			get { return this[index]; }
		}

		Member IMetaCollection<Member>.this[string id]
		{
			get{ return this[id]; }
		}

		Member IMetaCollection<Member>.ItemEx(string id, out int index)
		{
			return ItemEx(id, out index);
		}

		int IMetaCollection<Member>.IndexOf(Member a)
		{
			// Lookup goes by Id, so an unsaved member with an empty Id is not found even if an
			// equal object is held.
			return IndexOf(a.Id);
		}

		bool IMetaCollection<Member>.Contains(Member a)
		{
			return Contains(a.Id);
		}

		IList<Member> IMetaCollection<Member>.List
		{
			get
			{
				// Loads the list first so the copy reflects server contents; the returned list is
				// a new snapshot, and changes to it do not reach the collection.
				LoadObjectList();
				List<Member> l = new List<Member>(m_list.Count);
				foreach(Member member in m_list)
					l.Add(member);
				return l;
			}
		}

		void IMetaCollection<Member>.CopyTo(IList<Member> dst)
		{
			LoadObjectList();
			// The destination is cleared before copying, so any previous contents of dst are lost
			// even if the copy then fails.
			dst.Clear();
			foreach(Member member in m_list)
				dst.Add(member);
		}

		bool IMetaCollection<Member>.TryGetValue(string id, out Member m)
		{
			CubeMember member;
			if(TryGetValue(id, out member))
			{
				m = member;
				return true;
			}
			else
			{
				m = null;
				return false;
			}
		}

		IEnumerator<Member> IEnumerable<Member>.GetEnumerator()
		{
			return new selroTo.Arrays.ProxyEnumerator<Member, CubeMember>(GetEnumerator());
		}

		#endregion Members IMetaCollection<Member> implementation

		#region Members Members implementation

		Member Members.NewItem(string name)
		{
			return NewItem(name);
		}

		void IEditableMetaCollection<Member>.Add(Member item)
		{
			Add((CubeMember)item);
		}

		IList<Member> IMetaCollection<Member>.GetValues(IList<string> ids)
		{
			// The cast is not a conversion; it throws unless the base GetValues result also
			// implements IList<Member>.
			return (IList<Member>)GetValues(ids);
		}

		void Members.InsertAt(int index, Member member)
		{
			// Positional insertion is not supported; callers through the Members interface always
			// get an exception here.
			throw new Exception("The method or operation is not implemented.");
		}

		void Members.InsertBefore(Member beforeMember, Member member)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		void Members.InsertBefore(string beforeMemberId, Member member)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion Members implementation

		#region CubeMembers implementation

		public CubeMember Resolve(string idExpression)
		{
			return m_Resolver.Resolve(idExpression);
		}

		public CubeMember TryResolve(string idExpression)
		{
			return m_Resolver.TryResolve(idExpression);
		}

		public bool TryResolve(string idExpression, out CubeMember member)
		{
			return m_Resolver.TryResolve(idExpression, out member);
		}

		#endregion CubeMembers implementation

		#region IObjectResolve<Member> implementation

		Member IObjectResolve<Member>.Resolve(string idExpression)
		{
			return m_Resolver.Resolve(idExpression);
		}

		Member IObjectResolve<Member>.TryResolve(string idExpression)
		{
			return m_Resolver.TryResolve(idExpression);
		}

		bool IObjectResolve<Member>.TryResolve(string idExpression, out Member member)
		{
			CubeMember m;
			if(m_Resolver.TryResolve(idExpression, out m))
			{
				member = m;
				return true;
			}
			member = null;
			return false;
		}

		#endregion IObjectResolve<Member> implementation

		protected override MemberInfo LoadObjectMeta(string memberId)
		{
			// Single member metadata comes from the server scoped by cube Id and dimension Id, so
			// both must already be set.
			return ((selroToConnection)m_connection).Proxy.CubeDimMember(m_Dimension.Cube.Id, m_Dimension.Id, memberId);
		}

		protected override System.Collections.Generic.ICollection<MemberInfo> LoadObjectsMeta()
		{
			return ((selroToConnection)m_connection).Proxy.CubeDimensionMembers(m_Dimension.Cube.Id, m_Dimension.Id);
		}

		protected override CubeMember CreateObject(MemberInfo mbi)
		{
			// Each loaded member is built with the dimension's alias groups so its aliases resolve
			// the same way as this collection's.
			return new CubeDimensionSpecificMember(m_Dimension, m_Dimension.AliasGroups, mbi);
		}

		public override string ContainingElementKind
		{
			get { return Localization.MEMBER; }
		}

		public override string TargetCollectionKind
		{
			get { return Localization.CUBE_ALL_MEMBERS; }
		}

		/// <summary>
		/// Only items with no Id are sent to the server; an item that already has an Id returns
		/// without any call or change.
		/// </summary>
		public override void Add(CubeMember item)
		{
			if(String.IsNullOrEmpty(item.Id))
			{
				try
				{
					((selroToConnection)this.Connection).Proxy.AddItem(item);
				}
				catch
				{
					throw;
				}
				// added element referenced by this object will have not ID => rresolve it by name
				((ResettableObject)item).Id = this[item.Name].Id;
				// An empty Id after the lookup means the server did not create the item, which is
				// reported as a failed add.
				if(String.IsNullOrEmpty(item.Id))
				{
					throw new garroRenException("exAddItemFailed", null, item.Name);
				}
			}
		}

		public override void RemoveAt(int nIndex)
		{
			// The member is fetched before deletion because the index is no longer meaningful once
			// the base list changes.
			CubeMember m = List[nIndex];
			((selroToConnection)this.Connection).Proxy.Delete(m);
			base.RemoveAt(nIndex);
		}

		public override void RemoveAt(string id)
		{
			CubeMember m;
			// An unknown id is ignored silently rather than reported.
			if(TryGetValue(id, out m))
			{
				((selroToConnection)this.Connection).Proxy.Delete(m);
				base.RemoveAt(id);
			}
		}

		public CubeMember NewItem(string name)
		{
			// Always returns null; callers must create members some other way and pass them to
			// Add.
			return null;
		}

		#region Events INotifyCollection implementation

		event NotifyCollectionHandler<MembersArray> INotifyCollection<MembersArray>.OnAdd
		{
			// Change notifications are not supported; subscribing or unsubscribing always throws.
			add { throw new System.NotSupportedException(); }
			remove { throw new System.NotSupportedException(); }
		}

		event NotifyCollectionHandler<MembersArray> INotifyCollection<MembersArray>.OnDelete
		{
			add { throw new System.NotSupportedException(); }
			remove { throw new System.NotSupportedException(); }
		}

		#endregion Events INotifyCollection implementation
	}

	/// <summary>
	/// Members of a shared dimension subset; objects come from the parent dimension's EnsureMember
	/// so a member is shared by the subset and the dimension.
	/// </summary>
	internal class CubeDimensionSharedWithOverrideSubsetMembers:
		CubeDimensionSubsetMembers<CubeDimensionSharedWithOverrideSubset, CubeDimensionSharedWithOverrideAliasGroups>
	{
		internal CubeDimensionSharedWithOverrideSubsetMembers(CubeDimensionSharedWithOverrideSubset subset, CubeDimensionSharedWithOverrideAliasGroups ags):
			base(subset, ags)
		{}

		protected override CubeMember CreateObject(MemberInfo mbi)
		{
			// Goes through the subset's dimension so the dimension keeps one object per member
			// rather than a second copy.
			return m_Subset.Dimension.EnsureMember(mbi);
		}
	}

	internal class CubeDimensionSpecificChildrenMembers:
		CubeDimensionChildrenMembers<CubeDimensionSpecificMember>
	{
		internal CubeDimensionSpecificChildrenMembers(CubeDimensionSpecificMember member, CubeAliasGroups ags):
			base(member, ags)
		{}

		protected override CubeMember CreateObject(MemberInfo mbi)
		{
			// Children are taken from the owning dimension so the same member object appears in
			// the dimension and in its parents' child lists.
			return m_Member.Dimension.EnsureMember(mbi);
		}
	}

	internal class CubeDimensionSharedWithOverrideDirectReferencedChildrenMembers:
		CubeDimensionReferencedChildrenMembers<CubeDimensionSharedWithOverrideDirectReferencedMember>
	{
		internal CubeDimensionSharedWithOverrideDirectReferencedChildrenMembers(CubeDimensionSharedWithOverrideDirectReferencedMember member, CubeAliasGroups ags):
			base(member, ags)
		{}

		protected override CubeMember CreateObject(MemberInfo mbi)
		{
			return m_Member.Dimension.EnsureMember(mbi);
		}
	}

	/// <summary>
	/// Child members of a member in a shared dimension with overrides; alias resolution searches
	/// only this set of children.
	/// </summary>
	internal class CubeDimensionSharedWithOverrideChildrenMembers:
		ResettableMetaCollection<CubeMember, MemberInfo, CubeMembersArray>,
		ReferencedCubeMembers
	{
		protected CubeDimensionSharedWithOverrideMember m_Member;

		#region Resolution

		protected MemberAliasResolveAmongSetOfMembers<CubeMember, CubeAliasGroup> m_Resolver;

		internal CubeDimensionSharedWithOverrideChildrenMembers(CubeDimensionSharedWithOverrideMember member, CubeDimensionSharedWithOverrideAliasGroups ags):
			base(member.Connection)
		{
			m_Member = member;
			// The resolver searches only this set, not the whole dimension, so an alias of a
			// member elsewhere does not resolve here.
			m_Resolver = new MemberAliasResolveAmongSetOfMembers<CubeMember, CubeAliasGroup>(this, ags);
		}

		#endregion

		#region CubeMembers implementation

		public CubeMember Resolve(string idExpression)
		{
			return m_Resolver.Resolve(idExpression);
		}

		public CubeMember TryResolve(string idExpression)
		{
			return m_Resolver.TryResolve(idExpression);
		}

		public bool TryResolve(string idExpression, out CubeMember member)
		{
			return m_Resolver.TryResolve(idExpression, out member);
		}

		#endregion CubeMembers implementation

		#region IObjectResolve<Member> implementation

		Member IObjectResolve<Member>.Resolve(string idExpression)
		{
			return m_Resolver.Resolve(idExpression);
		}

		Member IObjectResolve<Member>.TryResolve(string idExpression)
		{
			return m_Resolver.TryResolve(idExpression);
		}

		bool IObjectResolve<Member>.TryResolve(string idExpression, out Member member)
		{
			CubeMember m;
			if(m_Resolver.TryResolve(idExpression, out m))
			{
				member = m;
				return true;
			}
			member = null;
			return false;
		}

		#endregion IObjectResolve<Member> implementation

		#region Members IMetaCollection<Member> implementation

		Member IMetaCollection<Member>.this[int index]
		{
			get { return this[index]; }
		}

		Member IMetaCollection<Member>.this[string id]
		{
			get{ return this[id]; }
		}

		Member IMetaCollection<Member>.ItemEx(string id, out int index)
		{
			return ItemEx(id, out index);
		}

		int IMetaCollection<Member>.IndexOf(Member a)
		{
			return IndexOf(a.Id);
		}

		bool IMetaCollection<Member>.Contains(Member a)
		{
			return Contains(a.Id);
		}

		IList<Member> IMetaCollection<Member>.List
		{
			get
			{
				LoadObjectList();
				List<Member> l = new List<Member>(m_list.Count);
				foreach(Member member in m_list)
					l.Add(member);
				return l;
			}
		}

		void IMetaCollection<Member>.CopyTo(IList<Member> dst)
		{
			LoadObjectList();
			dst.Clear();
			foreach(Member member in m_list)
				dst.Add(member);
		}

		bool IMetaCollection<Member>.TryGetValue(string id, out Member m)
		{
			CubeMember member;
			if(TryGetValue(id, out member))
			{
				m = member;
				return true;
			}
			else
			{
				m = null;
				return false;
			}
		}

		IEnumerator<Member> IEnumerable<Member>.GetEnumerator()
		{
			return new selroTo.Arrays.ProxyEnumerator<Member, CubeMember>(GetEnumerator());
		}

		IList<Member> IMetaCollection<Member>.GetValues(IList<string> ids)
		{
			return (IList<Member>)GetValues(ids);
		}

		Member IRefMetaCollection<Member>.Add(string name)
		{
			return Add(name);
		}

		void IEditableMetaCollection<Member>.Add(Member item)
		{
			this.Add((CubeMember)item);
		}

		#endregion Members IMetaCollection<Member> implementation

		protected override System.Collections.Generic.ICollection<MemberInfo> LoadObjectsMeta()
		{
			// Only NODE members are asked for children; any other type yields an empty list with
			// no server call.
			if(m_Member.Type == MemberType.Aggregate)
			{
				return ((selroToConnection)m_connection).Proxy.CubeDimMemberChildren(m_Member.Dimension.Cube.Id, m_Member.Dimension.Id, m_Member.Id);
			}
			else
			{
				// A fresh empty array, so a leaf collection loads as empty rather than null.
				return new MemberInfo[] {};
			}
		}

		protected override CubeMember CreateObject(MemberInfo mbi)
		{
			// Child objects are shared with the dimension through EnsureMember instead of being
			// built here.
			return m_Member.Dimension.EnsureMember(mbi);
		}

		public CubeMember Add(string name)
		{
			// Always returns null, so IRefMetaCollection.Add on this collection creates nothing.
			return null;
		}

		public override string ContainingElementKind
		{
			get { return Localization.MEMBER; }
		}

		public override string TargetCollectionKind
		{
			get { return Localization.CUBE_CHILD_MEMBERS; }
		}

		#region Events INotifyCollection implementation

		event NotifyCollectionHandler<MembersArray> INotifyCollection<MembersArray>.OnAdd
		{
			add { throw new System.NotSupportedException(); }
			remove { throw new System.NotSupportedException(); }
		}

		event NotifyCollectionHandler<MembersArray> INotifyCollection<MembersArray>.OnDelete
		{
			add { throw new System.NotSupportedException(); }
			remove { throw new System.NotSupportedException(); }
		}

		#endregion Events INotifyCollection implementation
	}

	/// <summary>
	/// Same as the shared-with-override children collection, for the specific member type; the two
	/// must be kept in step.
	/// </summary>
	internal class CubeDimensionSharedWithOverrideSpecificChildrenMembers:
		ResettableMetaCollection<CubeMember, MemberInfo, CubeMembersArray>,
		ReferencedCubeMembers
	{
		protected CubeDimensionSharedWithOverrideSpecificMember m_Member;

		#region Resolution

		protected MemberAliasResolveAmongSetOfMembers<CubeMember, CubeAliasGroup> m_Resolver;

		internal CubeDimensionSharedWithOverrideSpecificChildrenMembers(CubeDimensionSharedWithOverrideSpecificMember member, CubeDimensionSharedWithOverrideAliasGroups ags):
			base(member.Connection)
		{
			m_Member = member;
			m_Resolver = new MemberAliasResolveAmongSetOfMembers<CubeMember, CubeAliasGroup>(this, ags);
		}

		#endregion

		#region CubeMembers implementation

		public CubeMember Resolve(string idExpression)
		{
			return m_Resolver.Resolve(idExpression);
		}

		public CubeMember TryResolve(string idExpression)
		{
			return m_Resolver.TryResolve(idExpression);
		}

		public bool TryResolve(string idExpression, out CubeMember member)
		{
			return m_Resolver.TryResolve(idExpression, out member);
		}

		#endregion CubeMembers implementation

		#region IObjectResolve<Member> implementation

		Member IObjectResolve<Member>.Resolve(string idExpression)
		{
			return m_Resolver.Resolve(idExpression);
		}

		Member IObjectResolve<Member>.TryResolve(string idExpression)
		{
			return m_Resolver.TryResolve(idExpression);
		}

		bool IObjectResolve<Member>.TryResolve(string idExpression, out Member member)
		{
			CubeMember m;
			if(m_Resolver.TryResolve(idExpression, out m))
			{
				member = m;
				return true;
			}
			member = null;
			return false;
		}

		#endregion IObjectResolve<Member> implementation

		#region Members IMetaCollection<Member> implementation

		Member IMetaCollection<Member>.this[int index]
		{
			get { return this[index]; }
		}

		Member IMetaCollection<Member>.this[string id]
		{
			get{ return this[id]; }
		}

		Member IMetaCollection<Member>.ItemEx(string id, out int index)
		{
			return ItemEx(id, out index);
		}

		int IMetaCollection<Member>.IndexOf(Member a)
		{
			return IndexOf(a.Id);
		}

		bool IMetaCollection<Member>.Contains(Member a)
		{
			return Contains(a.Id);
		}

		IList<Member> IMetaCollection<Member>.List
		{
			get
			{
				LoadObjectList();
				List<Member> l = new List<Member>(m_list.Count);
				foreach(Member member in m_list)
					l.Add(member);
				return l;
			}
		}

		void IMetaCollection<Member>.CopyTo(IList<Member> dst)
		{
			LoadObjectList();
			dst.Clear();
			foreach(Member member in m_list)
				dst.Add(member);
		}

		bool IMetaCollection<Member>.TryGetValue(string id, out Member m)
		{
			CubeMember member;
			if(TryGetValue(id, out member))
			{
				m = member;
				return true;
			}
			else
			{
				m = null;
				return false;
			}
		}

		IEnumerator<Member> IEnumerable<Member>.GetEnumerator()
		{
			return new selroTo.Arrays.ProxyEnumerator<Member, CubeMember>(GetEnumerator());
		}

		IList<Member> IMetaCollection<Member>.GetValues(IList<string> ids)
		{
			return (IList<Member>)GetValues(ids);
		}

		Member IRefMetaCollection<Member>.Add(string name)
		{
			return Add(name);
		}

		void IEditableMetaCollection<Member>.Add(Member item)
		{
			this.Add((CubeMember)item);
		}

		#endregion Members IMetaCollection<Member> implementation

		protected override System.Collections.Generic.ICollection<MemberInfo> LoadObjectsMeta()
		{
			// Only NODE members have children fetched from the server; others load as empty.
			if(m_Member.Type == MemberType.Aggregate)
			{
				return ((selroToConnection)m_connection).Proxy.CubeDimMemberChildren(m_Member.Dimension.Cube.Id, m_Member.Dimension.Id, m_Member.Id);
			}
			else
			{
				return new MemberInfo[] {};
			}
		}

		protected override CubeMember CreateObject(MemberInfo mbi)
		{
			return m_Member.Dimension.EnsureMember(mbi);
		}

		public CubeMember Add(string name)
		{
			return null;
		}

		public override string ContainingElementKind
		{
			get { return Localization.MEMBER; }
		}

		public override string TargetCollectionKind
		{
			get { return Localization.CUBE_CHILD_MEMBERS; }
		}

		#region Events INotifyCollection implementation

		event NotifyCollectionHandler<MembersArray> INotifyCollection<MembersArray>.OnAdd
		{
			add { throw new System.NotSupportedException(); }
			remove { throw new System.NotSupportedException(); }
		}

		event NotifyCollectionHandler<MembersArray> INotifyCollection<MembersArray>.OnDelete
		{
			add { throw new System.NotSupportedException(); }
			remove { throw new System.NotSupportedException(); }
		}

		#endregion Events INotifyCollection implementation
	}
}
