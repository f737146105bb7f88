/*
 * Holds the root members of a database dimension, fetched from the server with Proxy.Roots for the
 * dimension's Id. Each root is wrapped in a DimensionHierarchyMember with a null parent, and that
 * wrapper's own children collection carries the hierarchy further down. Adding or removing a root
 * is sent to the server first and applied locally afterwards. String expressions resolve through
 * an alias resolver over this collection and the dimension's alias groups.
 */
using System.Collections;
using System.Collections.Generic;
using selroTo;
using selroTo.Api;
using selroTo.Arrays;
using MembersArray = selroTo.Api.MembersArray;

namespace selroTo.GarroRen.Impl
{
    class DatabaseDimensionRootMembers : ResettableMetaCollection<Member, MemberInfo, MembersArray>, ReferencedMembers
    {
        protected DatabaseDimension m_dimension;
        private DatabaseDimensionAliasGroups m_ags;

        protected MemberAliasResolveAmongSetOfMembers<Member, AliasGroup> m_resolver;

        internal DatabaseDimensionRootMembers(DatabaseDimension dimension, DatabaseDimensionAliasGroups ags)
            : base(dimension.Connection)
        {
            m_dimension = dimension;
            m_ags = ags;

            m_resolver = new MemberAliasResolveAmongSetOfMembers<Member, AliasGroup>(this, ags);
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
            get { return Localization.Database_ROOT_MEMBERS; }
        }


        #region BaseMetaCollection hack
        #region Editabl Collection
        /// <summary>
        /// A null or empty Id throws. Unlike in the children collection, the item's Weight is not
        /// copied, so the wrapper keeps its default of 1.0.
        /// </summary>
        public override void Add(Member item)
        {
            if (string.IsNullOrEmpty(item.Id))
                throw new garroRenException("exAddItemFailed", null, item.Name);

            DimensionHierarchyMember hierarchyItem = new DimensionHierarchyMember(m_dimension, null, m_ags, item);
            ((selroToConnection)this.Connection).Proxy.AddToHierarchy(hierarchyItem);
            base.Add(hierarchyItem);
        }
        #endregion

        #region RemovableCollection
        public override void RemoveAt(int nIndex)
        {
            // The item is read before removal so the server can be told which member to delete.
            Member item= this[nIndex];
            ((selroToConnection)this.Connection).Proxy.DeleteHierarchy(item);
            base.RemoveAt(nIndex);
        }
        /// <summary>
        /// Does nothing for an id that is not in the collection.
        /// </summary>
        public override void RemoveAt(string id)
        {
            Member item;
            if (TryGetValue(id, out item))
            {
                ((selroToConnection)this.Connection).Proxy.DeleteHierarchy(item);
                base.RemoveAt(id);
            }
        }
        #endregion

        #region RefreshableCollection
        /// <summary>
        /// Unlike child members, roots are loaded whatever their member type.
        /// </summary>
        protected override System.Collections.Generic.ICollection<MemberInfo> LoadObjectsMeta() { return ((selroToConnection)m_connection).Proxy.Roots(m_dimension.Id); }

        /// <summary>
        /// EnsureMember supplies the dimension-level member for the info, and the wrapper gets a
        /// null parent.
        /// </summary>
        protected override Member CreateObject(MemberInfo mbi) { return new DimensionHierarchyMember(m_dimension, null, m_ags, m_dimension.EnsureMember(mbi)); }
        #endregion
        #endregion


        #region IReferenceableMetaCollection<Member> Members
        /// <summary>
        /// Returns an existing root with that id if there is one. Otherwise it adds the matching
        /// dimension member as a root and returns that member, not the stored wrapper. Throws
        /// exRefObjectNotExist when the dimension has no such member.
        /// </summary>
        public Member Add(string name)
        {
            Member retVal;
            if (TryGetValue(name, out retVal)) return retVal;

            if (m_dimension.Members.TryGetValue(name, out retVal)) Add(retVal);
            else
                throw new garroRenException("exRefObjectNotExist", null);
            return retVal;
        }
        #endregion
    }
}
