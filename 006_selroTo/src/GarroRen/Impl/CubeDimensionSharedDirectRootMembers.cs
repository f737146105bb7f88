/*
 * Presents the root members of a cube dimension as cube members layered over the database
 * dimension's Roots collection, which is passed to the base class. Through CreateObject, each
 * referenced Member becomes a CubeDimensionSharedHierarchyMember with no parent. The Member-typed
 * interface members adapt those wrappers back to the plain Member interfaces. String expressions
 * are resolved by an alias resolver built over this collection and the dimension's alias groups.
 * Adding and removing call the connection's proxy first and change the local list only after that
 * call returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using selroTo;
using selroTo.Arrays;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	class CubeDimensionSharedDirectRootMembers
		: ResettableSharedDirectMetaCollection<CubeMember, // element
		Member,                                            // referenced element
		DatabaseDimensionRootMembers,                      // referenced collection
		Api.CubeMembersArray>,                                 // referenced proxy array
		ReferencedCubeMembers
	{
		/// <summary>
		/// Owning cube dimension; on every add and remove, its Database.Connection is cast to
		/// selroToConnection to reach the proxy.
		/// </summary>
		protected CubeDimensionSharedDirect		m_Dimension;
		private CubeDimensionSharedDirectAliasGroups m_ags;

		/// <summary>
		/// Created once in the constructor over this collection, so every Resolve and TryResolve
		/// overload, typed or untyped, goes through it.
		/// </summary>
		protected MemberAliasResolveAmongSetOfMembers<CubeMember, CubeAliasGroup> m_Resolver;

		internal CubeDimensionSharedDirectRootMembers(CubeDimensionSharedDirect dimension, CubeDimensionSharedDirectAliasGroups ags)
			: base(dimension.ReferencedDimension.Roots)
		{
			m_Dimension = dimension;
			m_ags = ags;
			m_Resolver = new MemberAliasResolveAmongSetOfMembers<CubeMember, CubeAliasGroup>(this, ags);
		}

        #region type(Base)ObjectResolveStringExpression members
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
        Member IObjectResolve<Member>.Resolve(string idExpression) { return m_Resolver.Resolve(idExpression); }

        Member IObjectResolve<Member>.TryResolve(string idExpression) { return m_Resolver.TryResolve(idExpression); }

        /// <summary>
        /// Upcasts the found CubeMember; on failure the out value is set to null before false is
        /// returned.
        /// </summary>
        bool IObjectResolve<Member>.TryResolve(string idExpression, out Member member)
        {
            CubeMember cm;
            if (m_Resolver.TryResolve(idExpression, out cm))
            {
                member = cm;
                return true;
            }
            else
            {
                member = null;
                return false;
            }
        }
        #endregion
        #region Imetacollection
        Member IMetaCollection<Member>.this[int index] { get { return this[index]; } }
        Member IMetaCollection<Member>.this[string id] { get { return this[id]; } }
        Member IMetaCollection<Member>.ItemEx(string id, out int index) { return this.ItemEx(id, out index); }
        /// <summary>
        /// Index and membership are matched by Id alone, so any Member whose Id equals that of a
        /// stored cube member matches.
        /// </summary>
        int IMetaCollection<Member>.IndexOf(Member a) { return this.IndexOf(a.Id); }
        bool IMetaCollection<Member>.Contains(Member a) { return this.Contains(a.Id); }
        /// <summary>
        /// Loads the list first, then returns a new copy, so changes to the returned list do not
        /// reach this collection.
        /// </summary>
        IList<Member> IMetaCollection<Member>.List
        {
            get
            {
                LoadObjectList();
                List<Member> retVal = new List<Member>(m_list.Count);
                foreach (CubeMember cm in m_list) retVal.Add(cm);
                return retVal;
            }
        }
        /// <summary>
        /// dst is cleared first, so it ends up holding exactly the loaded members, in list order.
        /// </summary>
        void IMetaCollection<Member>.CopyTo(IList<Member> dst)
        {
            this.LoadObjectList();
            dst.Clear();
            foreach (CubeMember cm in m_list) dst.Add(cm);
        }
        bool IMetaCollection<Member>.TryGetValue(string id, out Member m)
        {
            CubeMember cm;
            if (TryGetValue(id, out cm))
            {
                m = cm;
                return true;
            }
            else { m = null; return false; }
        }
        IEnumerator<Member> System.Collections.Generic.IEnumerable<Member>.GetEnumerator() { return new ProxyEnumerator<Member, CubeMember>(this.GetEnumerator()); }

        IList<Member> IMetaCollection<Member>.GetValues(IList<string> ids)
        {
            return (IList<Member>)this.GetValues(ids);
        }
        #endregion
        #region Ireferenceable
        Member IRefMetaCollection<Member>.Add(string name)
        {
            return this.Add(name);
        }
        void IEditableMetaCollection<Member>.Add(Member item)
        {
            this.Add((CubeMember)item);
        }
        #endregion

        /// <summary>
        /// Each Member from the database roots is wrapped with a null parent, which marks it as a
        /// root of the cube hierarchy.
        /// </summary>
        protected override CubeMember CreateObject(Member m) { return new CubeDimensionSharedHierarchyMember(m_Dimension, null, m_Dimension.AliasGroups, m); }

        #region notifyable members
        public override string ContainingElementKind
        {
            get { return Localization.MEMBER; }
        }
        public override string TargetCollectionKind
        {
            get { return Localization.CUBE_ROOT_MEMBERS; }
        }
        #endregion

        #region BaseMetaCollection hack
        #region Editabl Collection
        /// <summary>
        /// An item with a null or empty Id throws before the server is touched. The item is wrapped
        /// again as a root hierarchy member and sent to the proxy with AddToHierarchy. It is added
        /// locally only after that call returns, so a throwing proxy call leaves the list
        /// unchanged.
        /// </summary>
        public override void Add(CubeMember item)
        {
            if (string.IsNullOrEmpty(item.Id))
                throw new garroRenException("exAddItemFailed", null, item.Name);

            CubeDimensionSharedHierarchyMember hierarchyItem = new CubeDimensionSharedHierarchyMember(m_Dimension, null, m_ags, item);
            ((selroToConnection)this.m_Dimension.Database.Connection).Proxy.AddToHierarchy(hierarchyItem);
            base.Add(hierarchyItem);
        }
        #endregion

        #region RemovableCollection
        /// <summary>
        /// The item is read before removal because the index no longer refers to it afterwards; the
        /// server delete comes before the local one.
        /// </summary>
        public override void RemoveAt(int nIndex)
        {
            CubeMember item = this[nIndex];
            ((selroToConnection)this.m_Dimension.Database.Connection).Proxy.DeleteHierarchy(item);
            base.RemoveAt(nIndex);
        }
        /// <summary>
        /// An id that is not in the collection is ignored: neither the server nor the list is
        /// touched.
        /// </summary>
        public override void RemoveAt(string id)
        {
            CubeMember item;
            if (TryGetValue(id, out item))
            {
                ((selroToConnection)this.m_Dimension.Database.Connection).Proxy.DeleteHierarchy(item);
                base.RemoveAt(id);
            }
        }
        #endregion
		#endregion

        #region notification stuff
        /// <summary>
        /// Both events have empty accessors, so handlers attached through this interface are
        /// dropped and never called.
        /// </summary>
        event NotifyCollectionHandler<selroTo.Api.MembersArray> INotifyCollection<selroTo.Api.MembersArray>.OnAdd
        { add { } remove { } }

        event NotifyCollectionHandler<selroTo.Api.MembersArray> INotifyCollection<selroTo.Api.MembersArray>.OnDelete
        { add { } remove { } }

        #endregion
	}
}
