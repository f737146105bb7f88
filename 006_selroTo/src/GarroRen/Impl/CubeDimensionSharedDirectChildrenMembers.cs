/*
 * Presents the children of one cube member as a collection of cube-side members, built over a
 * database-side children collection that is passed to the base class. CreateObject wraps each
 * child loaded from that source in a CubeDimensionSharedHierarchyMember tied to the parent's
 * dimension. Lookups by id expression go through an alias resolver limited to this collection.
 * Adds and removes call the connection proxy first and only then change the local list, so a proxy
 * failure leaves the list as it was. The explicit interface members let callers typed against
 * Member use the same object as callers typed against CubeMember, by upcasting each result.
 */
namespace selroTo.GarroRen.Impl
{
	using selroTo.Api;

	internal class CubeDimensionSharedDirectChildrenMembers : ResettableSharedDirectMetaCollection<CubeMember, Member, ReferencedMembers, CubeMembersArray>, ReferencedCubeMembers
    {
        /// <summary>
        /// The owning cube member. Its Dimension supplies the dimension, alias groups and
        /// connection used by CreateObject, Add and both RemoveAt overloads.
        /// </summary>
        protected CubeMember m_parent;
        CubeAliasGroups m_ags;
        protected MemberAliasResolveAmongSetOfMembers<CubeMember, CubeAliasGroup> m_Resolver;

        internal CubeDimensionSharedDirectChildrenMembers(CubeMember parent, ReferencedMembers children_ref, CubeAliasGroups ags) : base(children_ref)
        {
            m_parent = parent;
            m_ags = ags;
            // The resolver is given this collection, so id expressions are matched only against
            // these children and not against the whole dimension.
            m_Resolver = new MemberAliasResolveAmongSetOfMembers<CubeMember, CubeAliasGroup>(this, ags);
        }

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

        #region ReferencedMembers implementation
        #region IObjectResolve<Member> implementation 

        Member IObjectResolve<Member>.Resolve(string idExpression)
        {
            return m_Resolver.Resolve(idExpression);
        }

        Member IObjectResolve<Member>.TryResolve(string idExpression)
        {
            return m_Resolver.TryResolve(idExpression);
        }

        /// <summary>
        /// An out parameter cannot take a CubeMember where a Member is expected, so the result is
        /// received typed and then copied over. On failure the out value is null.
        /// </summary>
        bool IObjectResolve<Member>.TryResolve(string idExpression, out Member member)
        {
            CubeMember result;
            if (m_Resolver.TryResolve(idExpression, out result))
            {
                member = result;
                return true;
            }
            member = null;
            return false;
        }

        #endregion

        #region IMetaCollection<Member> Members

        Member IMetaCollection<Member>.this[int index]
        {
            get
            {
                return this[index];
            }
        }

        Member IMetaCollection<Member>.this[string id]
        {
            get
            {
                return this[id];
            }
        }

        Member IMetaCollection<Member>.ItemEx(string id, out int index)
        {
            return ItemEx(id, out index);
        }

        /// <summary>
        /// Matching is by Id, so any Member with the same Id as a child is found, even if it is a
        /// different object.
        /// </summary>
        int IMetaCollection<Member>.IndexOf(Member a)
        {
            return IndexOf(a.Id);
        }

        bool IMetaCollection<Member>.Contains(Member a)
        {
            return Contains(a.Id);
        }

        /// <summary>
        /// Each read loads the list if needed and returns a fresh copy, so edits to the returned
        /// list do not change this collection.
        /// </summary>
        System.Collections.Generic.IList<Member> IMetaCollection<Member>.List
        {
            get
            {
				LoadObjectList();
                var res = new System.Collections.Generic.List<Member>(m_list.Count);
                foreach (var i in m_list) res.Add(i);
                return res;
            }
        }

        void IMetaCollection<Member>.CopyTo(System.Collections.Generic.IList<Member> dst)
        {
			LoadObjectList();
            // The destination is emptied first, so anything dst held before is lost.
            dst.Clear();
            foreach (var i in m_list) dst.Add(i);
        }

        bool IMetaCollection<Member>.TryGetValue(string id, out Member m)
        {
            CubeMember _m;
            if (TryGetValue(id, out _m))
            {
                m = _m;
                return true;
            }
            m = null;
            return false;
        }

        #endregion

        #region System.Collections.Generic.IEnumerable<Member> Members

        System.Collections.Generic.IEnumerator<Member> System.Collections.Generic.IEnumerable<Member>.GetEnumerator()
        {
            return new Arrays.ProxyEnumerator<Member, CubeMember>(GetEnumerator());
        }

        #endregion

        System.Collections.Generic.IList<Member> IMetaCollection<Member>.GetValues(System.Collections.Generic.IList<string> ids)
        {
            var res = new System.Collections.Generic.List<Member>();
            foreach (var i in GetValues(ids)) res.Add(i);
            return res;
        }

        Member IRefMetaCollection<Member>.Add(string name)
        {
            return Add(name);
        }

        void IEditableMetaCollection<Member>.Add(Member item)
        {
            // Throws InvalidCastException when the item is a Member but not a CubeMember.
            Add((CubeMember)item);
        }

        #endregion

        protected override CubeMember CreateObject(Member m)
        {
            // Children built from loaded data take their alias groups from the parent's dimension,
            // not from the groups passed to the constructor.
            return new CubeDimensionSharedHierarchyMember(m_parent.Dimension, m_parent,
                                                          m_parent.Dimension.AliasGroups, m);
        }

        public override string ContainingElementKind
        {
            get { return Localization.MEMBER; }
        }

        public override string TargetCollectionKind
        {
            get { return Localization.CUBE_CHILD_MEMBERS; }
        }

		public override void Add(CubeMember item)
		{
			// A child without an Id is rejected before any call to the server.
			if (string.IsNullOrEmpty(item.Id)) {
				throw new garroRenException("exAddItemFailed", null, new object[] { item.Name });
			}

			// The collection stores this new wrapper around item, not item itself, and the wrapper
			// uses the constructor's alias groups.
			CubeDimensionSharedHierarchyMember _item =
				new CubeDimensionSharedHierarchyMember(m_parent.Dimension, m_parent, m_ags, item);
			((selroToConnection)m_parent.Dimension.Database.Connection).Proxy.AddToHierarchy(_item);
			base.Add(_item);
		}

        public override void RemoveAt(int nIndex)
        {
            CubeMember e = this[nIndex];
            ((selroToConnection)m_parent.Dimension.Database.Connection).Proxy.DeleteHierarchy(e);
            // This line runs only when the proxy call returns; if the call throws, the local list
            // still holds the member.
            base.RemoveAt(nIndex);
        }

		public override void RemoveAt(string id)
		{
			CubeMember item;
			// An id that is not among the children is ignored without error.
			if (TryGetValue(id, out item)) {
				((selroToConnection)m_parent.Dimension.Database.Connection).Proxy.DeleteHierarchy(item);
				base.RemoveAt(id);
			}
        }

		/// <summary>
		/// Children cannot be created by name here; the member has to be passed to Add(CubeMember).
		/// </summary>
		public override CubeMember Add(string name)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Subscribing or unsubscribing throws, so add and delete notifications are not available
		/// through this interface.
		/// </summary>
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
	}
}
