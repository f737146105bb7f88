/*
 * Holds the child members of one database dimension member, loaded on demand from the server
 * through the connection's proxy. Each loaded MemberInfo becomes a DimensionHierarchyMember whose
 * parent is the owning member and whose weight comes from the info. Members added later are
 * wrapped the same way. Add and RemoveAt send the change to the server before updating the local
 * list. Name expressions are resolved through an alias resolver over this collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using selroTo;

using selroTo.Api;
using selroTo.Arrays;

namespace selroTo.GarroRen.Impl
{
    class DatabaseDimensionChildrenMembers : ResettableMetaCollection<Member, MemberInfo, Api.MembersArray>, ReferencedMembers
    {
		protected DatabaseDimension m_dimension;
		protected Member m_parent;
		protected DatabaseDimensionAliasGroups m_ags;

        protected MemberAliasResolveAmongSetOfMembers<Member, AliasGroup> m_resolver;
        /// <summary>
        /// member is the parent whose children this collection holds, and it becomes the Parent of
        /// every wrapper created here.
        /// </summary>
        internal DatabaseDimensionChildrenMembers(DatabaseDimension dimension, Member member, DatabaseDimensionAliasGroups ags)
            : base(dimension.Connection)
        {
            m_dimension = dimension;
            m_parent = member;
			m_ags = ags;
            m_resolver = new MemberAliasResolveAmongSetOfMembers<Member,AliasGroup>(this, ags);
        }

        #region type(Base)ObjectResolveStringExpression members
        public Member Resolve(string idExpression)
        {
            return m_resolver.Resolve(idExpression);
        }

        public Member TryResolve(string idExpression)
        {
            return m_resolver.TryResolve(idExpression);
        }

        public bool TryResolve(string idExpression, out Member member)
        {
            return m_resolver.TryResolve(idExpression, out member);
        }
        #endregion

        public override string ContainingElementKind
        {
            get { return Localization.MEMBER; }
        }
        public override string TargetCollectionKind
        {
            get { return Localization.Database_CHILD_MEMBERS; }
        }

        #region BaseMetaCollection hack
        #region Editabl Collection
        /// <summary>
        /// A null or empty Id throws. The wrapper copies the item's Weight, and the local add
        /// happens only after AddToHierarchy returns.
        /// </summary>
        public override void Add(Member item)
        {
            if (string.IsNullOrEmpty(item.Id))
                throw new garroRenException("exAddItemFailed", null, item.Name);

            DimensionHierarchyMember hierarchyItem = new DimensionHierarchyMember(m_dimension, m_parent, m_ags, item) { Weight = item.Weight };
            ((selroToConnection)this.m_dimension.Database.Connection).Proxy.AddToHierarchy(hierarchyItem);
            base.Add(hierarchyItem);
        }
        #endregion

        #region RemovableCollection
        public override void RemoveAt(int nIndex)
        {
            // The item is fetched before removal so the proxy can be told which member to delete.
            Member item = this[nIndex];
            ((selroToConnection)this.m_dimension.Database.Connection).Proxy.DeleteHierarchy(item);
            base.RemoveAt(nIndex);
        }

        /// <summary>
        /// An id that is not in the collection is ignored.
        /// </summary>
        public override void RemoveAt(string id)
        {
            Member item;
            if (TryGetValue(id, out item))
            {
                ((selroToConnection)this.m_dimension.Database.Connection).Proxy.DeleteHierarchy(item);
                base.RemoveAt(id);
            }
        }
        #endregion

        #region RefreshableCollection
        /// <summary>
        /// Only an Aggregate parent asks the server for children; any other member type yields an
        /// empty array without a server call.
        /// </summary>
        protected override System.Collections.Generic.ICollection<MemberInfo> LoadObjectsMeta()
        {
            if (m_parent.Type == MemberType.Aggregate)
                return ((selroToConnection)this.m_connection).Proxy.Children(m_parent.Dimension.Id, m_parent.Id);
            else
                return new MemberInfo[0];
        }

        protected override Member CreateObject(MemberInfo mbi) { return new DimensionHierarchyMember(m_dimension, m_parent, m_ags, m_dimension.EnsureMember(mbi)) { Weight = mbi.weight }; }
        #endregion
        #endregion

        #region IReferenceableMetaCollection<Member> Members
        /// <summary>
        /// An existing child with that id is returned as it is. Otherwise the member is looked up
        /// in the dimension's Members and added, which goes to the server. The returned object is
        /// the dimension's member, not the wrapper stored in the list. A name found in neither
        /// place throws exRefObjectNotExist.
        /// </summary>
        public Member Add(string name)
        {
            Member retVal;

            if (TryGetValue(name, out retVal)) return retVal;

            if (m_parent.Dimension.Members.TryGetValue(name, out retVal)) Add(retVal);
            else
                throw new garroRenException("exRefObjectNotExist", null);
            return retVal;
        }
        #endregion
    }
}
