/*
 * Presents the members of a cube dimension as lazily loaded collections. One class holds the root
 * members of a shared-with-override dimension. Two parallel generic bases hold the children of a
 * given member, each with a concrete hierarchy subclass. Each collection fetches MemberInfo
 * records from the connection's proxy in LoadObjectsMeta and turns each record into a
 * CubeDimensionHierarchyMember in CreateObject, with the dimension's EnsureMember supplying the
 * underlying member. Id and alias lookups go through a resolver built over the collection itself
 * and the alias groups given at construction. Removals reach the server before the base collection
 * drops the entry, and explicit interface members expose the CubeMember collection under the
 * plainer Member interfaces.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace selroTo.GarroRen.Impl
{
    /// <summary>
    /// Collection of the top-level members of a CubeDimensionSharedWithOverride. The members are
    /// loaded from the server on demand by the ResettableMetaCollection base.
    /// </summary>
    internal class CubeDimensionSharedWithOverrideRootMembers : ResettableMetaCollection<selroTo.Api.CubeMember, MemberInfo, selroTo.Api.CubeMembersArray>, selroTo.Api.ReferencedCubeMembers, IResettable
    {
        /// <summary>
        /// Owning dimension; it supplies the cube and dimension ids for loading, EnsureMember for
        /// creation and the connection used by Add and RemoveAt.
        /// </summary>
        protected CubeDimensionSharedWithOverride m_Dimension;
        /// <summary>
        /// Resolver built over this collection, so id expressions resolve only among these root
        /// members and their aliases.
        /// </summary>
        protected MemberAliasResolveAmongSetOfMembers<selroTo.Api.CubeMember, selroTo.Api.CubeAliasGroup> m_Resolver;
        /// <summary>
        /// Alias groups shared with the resolver and with every member that CreateObject builds.
        /// </summary>
        protected selroTo.Api.CubeAliasGroups m_ags;

        /// <summary>
        /// The base receives dimension.Connection, which LoadObjectsMeta later casts to
        /// selroToConnection to reach the proxy.
        /// </summary>
        internal CubeDimensionSharedWithOverrideRootMembers(CubeDimensionSharedWithOverride dimension, selroTo.Api.CubeAliasGroups ags) : base(dimension.Connection)
        {
            m_Dimension = dimension;
            m_ags = ags;
            // Passing this lets the resolver search the collection that is being constructed; the
            // resolver is not used until a Resolve or TryResolve call.
            m_Resolver = new MemberAliasResolveAmongSetOfMembers<selroTo.Api.CubeMember, selroTo.Api.CubeAliasGroup>(this, m_ags);
        }
        
        /// <summary>
        /// The typed Resolve and TryResolve overloads here and the explicit
        /// IObjectResolve&lt;Member&gt; versions below all go to the same resolver, so both
        /// interfaces give identical results.
        /// </summary>
        public selroTo.Api.CubeMember Resolve(string idExpression)
        {
            return m_Resolver.Resolve(idExpression);
        }
        public selroTo.Api.CubeMember TryResolve(string idExpression)
        {
            return m_Resolver.TryResolve(idExpression);
        }                                         
        public bool TryResolve(string idExpression, out selroTo.Api.CubeMember member) 
        {
            return m_Resolver.TryResolve(idExpression, out member);            
        }

        selroTo.Api.Member selroTo.Api.IObjectResolve<selroTo.Api.Member>.Resolve(string idExpression)
        {
            return m_Resolver.Resolve(idExpression);
        }
        selroTo.Api.Member selroTo.Api.IObjectResolve<selroTo.Api.Member>.TryResolve(string idExpression)
        {
            return m_Resolver.TryResolve(idExpression);
        }
        /// <summary>
        /// An out argument must match its parameter type exactly, so the result is received into a
        /// CubeMember local and then assigned. On a miss, member is set to null and false is
        /// returned.
        /// </summary>
        bool selroTo.Api.IObjectResolve<selroTo.Api.Member>.TryResolve(string idExpression, out selroTo.Api.Member member)
        {
            selroTo.Api.CubeMember m;
            if (m_Resolver.TryResolve(idExpression, out m))
            {
                member = m;
                return true;
            }

            member = null;
            return false;
        }

        #region IRefMetaCollection<Member> Members

        /// <summary>
        /// Both indexers forward to the base class's typed indexers and return the CubeMember as a
        /// Member.
        /// </summary>
        selroTo.Api.Member selroTo.Api.IMetaCollection<selroTo.Api.Member>.this[int index]
        {
            get { return this[index]; }
        }

        selroTo.Api.Member selroTo.Api.IMetaCollection<selroTo.Api.Member>.this[string id]
        {
            get { return this[id]; }
        }

        selroTo.Api.Member selroTo.Api.IMetaCollection<selroTo.Api.Member>.ItemEx(string id, out int index)
        {
            return ItemEx(id, out index);
        }

        /// <summary>
        /// Matching is by Id, not by reference, so a different object with the same Id is found; a
        /// null argument throws NullReferenceException on a.Id.
        /// </summary>
        int selroTo.Api.IMetaCollection<selroTo.Api.Member>.IndexOf(selroTo.Api.Member a)
        {
            return IndexOf(a.Id);
        }

        bool selroTo.Api.IMetaCollection<selroTo.Api.Member>.Contains(selroTo.Api.Member a)
        {
            return Contains(a.Id);
        }

        /// <summary>
        /// LoadObjectList runs first so m_list holds the server's members. A new list is built on
        /// every access, so callers can modify it without affecting this collection.
        /// </summary>
        System.Collections.Generic.IList<selroTo.Api.Member> selroTo.Api.IMetaCollection<selroTo.Api.Member>.List
        {
            get
            {
                LoadObjectList();

                List<selroTo.Api.Member> list = new List<selroTo.Api.Member>(m_list.Count);
                foreach (selroTo.Api.CubeMember m in m_list)
                {
                    list.Add(m);
                }

                return list;
            }
        }

        /// <summary>
        /// dst is cleared before filling, so afterwards it holds exactly this collection's members
        /// in m_list order.
        /// </summary>
        void selroTo.Api.IMetaCollection<selroTo.Api.Member>.CopyTo(System.Collections.Generic.IList<selroTo.Api.Member> dst)
        {
            LoadObjectList();

            dst.Clear();
            foreach (selroTo.Api.CubeMember m in m_list)
            {
                dst.Add(m);
            }
        }

        /// <summary>
        /// Uses the same adaptation as the out-parameter TryResolve: the typed lookup fills a
        /// CubeMember local, and on failure m is set to null.
        /// </summary>
        bool selroTo.Api.IMetaCollection<selroTo.Api.Member>.TryGetValue(string id, out selroTo.Api.Member m)
        {
            selroTo.Api.CubeMember member;
            if (TryGetValue(id, out member))
            {
                m = member;
                return true;
            }
            m = null;
            return false;
        }

        /// <summary>
        /// Wraps the typed enumerator so that enumeration as Member walks the same items without
        /// copying them into a list.
        /// </summary>
        IEnumerator<selroTo.Api.Member> IEnumerable<selroTo.Api.Member>.GetEnumerator()
        {
            return new selroTo.Arrays.ProxyEnumerator<selroTo.Api.Member, selroTo.Api.CubeMember>(this.GetEnumerator());
        }

        /// <summary>
        /// The base result is cast to IList&lt;Member&gt; rather than copied element by element.
        /// </summary>
        IList<selroTo.Api.Member> selroTo.Api.IMetaCollection<selroTo.Api.Member>.GetValues(System.Collections.Generic.IList<string> ids)
        {
            return (IList<selroTo.Api.Member>)this.GetValues(ids);
        }

        /// <summary>
        /// Forwards to the public Add(string) that is defined further down in this class.
        /// </summary>
        selroTo.Api.Member selroTo.Api.IRefMetaCollection<selroTo.Api.Member>.Add(string name)
        {
            return Add(name);
        }

        /// <summary>
        /// The item is cast to CubeMember, so passing a Member of any other type throws
        /// InvalidCastException before the typed Add runs.
        /// </summary>
        void selroTo.Api.IEditableMetaCollection<selroTo.Api.Member>.Add(selroTo.Api.Member item)
        {
            Add((selroTo.Api.CubeMember)item);
        }

        #endregion

        #region IRefMetaCollection<Member> Implementation

        /// <summary>
        /// Asks the server for the root members of this dimension, identified by the owning cube's
        /// id and the dimension's id.
        /// </summary>
        override protected System.Collections.Generic.ICollection<MemberInfo> LoadObjectsMeta()
        {
            return ((selroToConnection)m_connection).Proxy.CubeDimRoots(m_Dimension.Cube.Id, m_Dimension.Id);
        }

        /// <summary>
        /// Roots have no parent, hence the null first argument. EnsureMember gives the
        /// dimension-level member for the record, and the new member shares this collection's alias
        /// groups.
        /// </summary>
        override protected selroTo.Api.CubeMember CreateObject(MemberInfo mbi)
        {
            return new CubeDimensionHierarchyMember(null, m_ags, m_Dimension.EnsureMember(mbi));
        }

        #endregion

        #region ResettableMetaCollection<TObjectsInArray,TArray,TMetaObject,MetaArray> Implementation

        /// <summary>
        /// Localized kind strings returned for this collection: the element kind is a member and
        /// the collection kind is cube root members.
        /// </summary>
        override public string ContainingElementKind
        {
            get { return Localization.MEMBER;}
        }

        override public string TargetCollectionKind
        {            
            get { return Localization.CUBE_ROOT_MEMBERS; }
        }

        /// <summary>
        /// Only items with a null or empty Id are sent to the server; an item that already has an
        /// Id returns without any action. After AddItem, the Id is copied from the member this
        /// collection finds under the item's name.
        /// </summary>
        override public void Add(selroTo.Api.CubeMember item)
        {
            if (string.IsNullOrEmpty(item.Id))
            {
                try
                {
                    ((selroToConnection)m_Dimension.Database.Connection).Proxy.AddItem(item);
                }
                catch
                {
                    throw;
                }

                ((ResettableObject)item).Id = this[item.Name].Id;

                // If the lookup by name still yields no Id, the add is reported as failed with the
                // item's name.
                if (string.IsNullOrEmpty(item.Id))
                    throw new garroRenException("exAddItemFailed", null, item.Name);
            }
        }

        /// <summary>
        /// The member is read through List before the server call. If Delete throws, base.RemoveAt
        /// is skipped and the local collection keeps the entry.
        /// </summary>
        override public void RemoveAt(int nIndex)
        {
            selroTo.Api.CubeMember m = List[nIndex];

            ((selroToConnection)this.m_Dimension.Database.Connection).Proxy.Delete(m);

            base.RemoveAt(nIndex);
        }
        /// <summary>
        /// An unknown id falls through silently, with no server call and no local change.
        /// </summary>
        override public void RemoveAt(string id)
        {
            selroTo.Api.CubeMember m;
            if (this.TryGetValue(id, out m))
            {
                ((selroToConnection)this.m_Dimension.Database.Connection).Proxy.Delete(m);

                base.RemoveAt(id);
            }
        }

        #endregion

        #region IEditableMetaCollection<Member> Implementation

        public selroTo.Api.CubeMember Add(string name)
        {
            return null;
        }

        #endregion

        #region INotifyCollection<MetaArray> Members

        /// <summary>
        /// Subscribing to or unsubscribing from either collection event throws
        /// NotSupportedException, so callers cannot observe adds or deletes here.
        /// </summary>
        event selroTo.Api.NotifyCollectionHandler<selroTo.Api.MembersArray> selroTo.Api.INotifyCollection<selroTo.Api.MembersArray>.OnAdd
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        event selroTo.Api.NotifyCollectionHandler<selroTo.Api.MembersArray> selroTo.Api.INotifyCollection<selroTo.Api.MembersArray>.OnDelete
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        #endregion
    }  

    /// <summary>
    /// Base for the children of one member M. The children are loaded from the server only when M
    /// is an aggregate, and subclasses decide how each MemberInfo record becomes a member object.
    /// </summary>
    internal abstract class CubeDimensionChildrenMembers<M> : ResettableMetaCollection<selroTo.Api.CubeMember, MemberInfo, selroTo.Api.CubeMembersArray>,
        selroTo.Api.ReferencedCubeMembers, IResettable where M : selroTo.Api.CubeMember, selroTo.Api.Member
    {
        /// <summary>
        /// Parent member whose children this collection holds. Its Dimension supplies the cube id,
        /// dimension id and connection.
        /// </summary>
        protected M m_Member;
        protected MemberAliasResolveAmongSetOfMembers<selroTo.Api.CubeMember, selroTo.Api.CubeAliasGroup> m_Resolver;
        protected selroTo.Api.CubeAliasGroups m_ags;

        /// <summary>
        /// The base connection is taken from member.Dimension.Database.Connection, which is the
        /// same path that Add and RemoveAt cast for the proxy.
        /// </summary>
        internal CubeDimensionChildrenMembers(M member, selroTo.Api.CubeAliasGroups ags)
            : base(member.Dimension.Database.Connection)
        {
            m_Member = member;
            m_ags = ags;
            m_Resolver = new MemberAliasResolveAmongSetOfMembers<selroTo.Api.CubeMember, selroTo.Api.CubeAliasGroup>(this, m_ags);
        }

        public selroTo.Api.CubeMember Resolve(string idExpression)
        {
            return m_Resolver.Resolve(idExpression);
        }
        public selroTo.Api.CubeMember TryResolve(string idExpression)
        {
            return m_Resolver.TryResolve(idExpression);
        }
        public bool TryResolve(string idExpression, out selroTo.Api.CubeMember member)
        {
            return m_Resolver.TryResolve(idExpression, out member);
        }

        selroTo.Api.Member selroTo.Api.IObjectResolve<selroTo.Api.Member>.Resolve(string idExpression)
        {
            return m_Resolver.Resolve(idExpression);
        }
        selroTo.Api.Member selroTo.Api.IObjectResolve<selroTo.Api.Member>.TryResolve(string idExpression)
        {
            return m_Resolver.TryResolve(idExpression);
        }
        /// <summary>
        /// Same exact-type out-parameter adaptation as in the root collection; member is set to
        /// null when resolution fails.
        /// </summary>
        bool selroTo.Api.IObjectResolve<selroTo.Api.Member>.TryResolve(string idExpression, out selroTo.Api.Member member)
        {
            selroTo.Api.CubeMember m;
            if (m_Resolver.TryResolve(idExpression, out m))
            {
                member = m;
                return true;
            }

            member = null;
            return false;
        }

        #region IRefMetaCollection<Member> Members

        selroTo.Api.Member selroTo.Api.IMetaCollection<selroTo.Api.Member>.this[int index]
        {
            get { return this[index]; }
        }

        selroTo.Api.Member selroTo.Api.IMetaCollection<selroTo.Api.Member>.this[string id]
        {
            get { return this[id]; }
        }

        selroTo.Api.Member selroTo.Api.IMetaCollection<selroTo.Api.Member>.ItemEx(string id, out int index)
        {
            return ItemEx(id, out index);
        }

        int selroTo.Api.IMetaCollection<selroTo.Api.Member>.IndexOf(selroTo.Api.Member a)
        {
            return IndexOf(a.Id);
        }

        bool selroTo.Api.IMetaCollection<selroTo.Api.Member>.Contains(selroTo.Api.Member a)
        {
            return Contains(a.Id);
        }

        /// <summary>
        /// Loads first, then returns a fresh Member list, so mutating the returned list does not
        /// change m_list.
        /// </summary>
        System.Collections.Generic.IList<selroTo.Api.Member> selroTo.Api.IMetaCollection<selroTo.Api.Member>.List
        {
            get
            {
                LoadObjectList();

                List<selroTo.Api.Member> list = new List<selroTo.Api.Member>(m_list.Count);
                foreach (selroTo.Api.CubeMember m in m_list)
                {
                    list.Add(m);
                }

                return list;
            }
        }

        /// <summary>
        /// Replaces the whole content of dst with the loaded children.
        /// </summary>
        void selroTo.Api.IMetaCollection<selroTo.Api.Member>.CopyTo(System.Collections.Generic.IList<selroTo.Api.Member> dst)
        {
            LoadObjectList();

            dst.Clear();
            foreach (selroTo.Api.CubeMember m in m_list)
            {
                dst.Add(m);
            }
        }

        bool selroTo.Api.IMetaCollection<selroTo.Api.Member>.TryGetValue(string id, out selroTo.Api.Member m)
        {
            selroTo.Api.CubeMember member;
            if (TryGetValue(id, out member))
            {
                m = member;
                return true;
            }
            m = null;
            return false;
        }

        /// <summary>
        /// Enumerates the same children through a ProxyEnumerator, with no intermediate copy.
        /// </summary>
        IEnumerator<selroTo.Api.Member> IEnumerable<selroTo.Api.Member>.GetEnumerator()
        {
            return new selroTo.Arrays.ProxyEnumerator<selroTo.Api.Member, selroTo.Api.CubeMember>(this.GetEnumerator());
        }

        IList<selroTo.Api.Member> selroTo.Api.IMetaCollection<selroTo.Api.Member>.GetValues(System.Collections.Generic.IList<string> ids)
        {
            return (IList<selroTo.Api.Member>)this.GetValues(ids);            
        }

        selroTo.Api.Member selroTo.Api.IRefMetaCollection<selroTo.Api.Member>.Add(string name)
        {
            return Add(name);
        }

        void selroTo.Api.IEditableMetaCollection<selroTo.Api.Member>.Add(selroTo.Api.Member item)
        {
            Add((selroTo.Api.CubeMember)item);
        }

        #endregion

        #region IRefMetaCollection<Member> Implementation

        /// <summary>
        /// Only aggregate members have children on the server. For any other Type, an empty array
        /// is returned and the proxy is never called.
        /// </summary>
        override protected System.Collections.Generic.ICollection<MemberInfo> LoadObjectsMeta()
        {
            // The server query names the member by three ids: the cube of its dimension, the
            // dimension itself and the member's own Id.
            if (m_Member.Type == selroTo.Api.MemberType.Aggregate)
                return ((selroToConnection)m_connection).Proxy.CubeDimMemberChildren(m_Member.Dimension.Cube.Id, m_Member.Dimension.Id, m_Member.Id);

            // The empty MemberInfo array gives the base an empty collection instead of null.
            return new MemberInfo[0];
        }

        #endregion

        #region ResettableMetaCollection<TObjectsInArray,TArray,TMetaObject,MetaArray> Implementation

        override public string ContainingElementKind
        {
            get { return Localization.MEMBER; }
        }

        override public string TargetCollectionKind
        {
            get { return Localization.CUBE_CHILD_MEMBERS; }
        }

        /// <summary>
        /// As with root members: items without an Id are added on the server and then receive the
        /// Id found under their name, and items with an Id are left untouched.
        /// </summary>
        override public void Add(selroTo.Api.CubeMember item)
        {
            if (string.IsNullOrEmpty(item.Id))
            {
                try
                {
                    ((selroToConnection)m_Member.Dimension.Database.Connection).Proxy.AddItem(item);
                }
                catch
                {
                    throw;
                }

                ((ResettableObject)item).Id = this[item.Name].Id;

                // An empty Id after the lookup means the new child was not found by name, and
                // exAddItemFailed is raised.
                if (string.IsNullOrEmpty(item.Id))
                    throw new garroRenException("exAddItemFailed", null, item.Name);
            }
        }

        /// <summary>
        /// The server delete comes first, so a failed delete leaves the child in the local
        /// collection.
        /// </summary>
        override public void RemoveAt(int nIndex)
        {
            selroTo.Api.CubeMember m = List[nIndex];

            ((selroToConnection)this.m_Member.Dimension.Database.Connection).Proxy.Delete(m);

            base.RemoveAt(nIndex);
        }
        /// <summary>
        /// Removal by an id that is not present is a no-op.
        /// </summary>
        override public void RemoveAt(string id)
        {
            selroTo.Api.CubeMember m;
            if (this.TryGetValue(id, out m))
            {
                ((selroToConnection)this.m_Member.Dimension.Database.Connection).Proxy.Delete(m);

                base.RemoveAt(id);
            }
        }

        #endregion

        #region IEditableMetaCollection<Member> Implementation

        public selroTo.Api.CubeMember Add(string name)
        {
            return null;
        }

        #endregion

        #region INotifyCollection<MetaArray> Members

        /// <summary>
        /// Child collections do not support event subscription; both accessors of both events
        /// throw.
        /// </summary>
        event selroTo.Api.NotifyCollectionHandler<selroTo.Api.MembersArray> selroTo.Api.INotifyCollection<selroTo.Api.MembersArray>.OnAdd
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        event selroTo.Api.NotifyCollectionHandler<selroTo.Api.MembersArray> selroTo.Api.INotifyCollection<selroTo.Api.MembersArray>.OnDelete
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        #endregion
    }

    /// <summary>
    /// Child collection of a hierarchy member; it only supplies CreateObject.
    /// </summary>
    internal class CubeDimensionHierarchyChildrenMembers : CubeDimensionChildrenMembers<CubeDimensionHierarchyMember>
    {

        internal CubeDimensionHierarchyChildrenMembers(CubeDimensionHierarchyMember member, selroTo.Api.CubeAliasGroups ags) : base(member, ags)
        {
        }

        /// <summary>
        /// Each child is a CubeDimensionHierarchyMember whose parent is m_Member, which links the
        /// tree downward from the roots. The dimension is cast to ICubeMembersSource to call
        /// EnsureMember.
        /// </summary>
        override protected selroTo.Api.CubeMember CreateObject(MemberInfo mbi)
        {
            return new CubeDimensionHierarchyMember(m_Member, m_ags, ((ICubeMembersSource)m_Member.Dimension).EnsureMember(mbi));
        }
    }

    /// <summary>
    /// Child collection with the same loading, lookup, add and remove rules as
    /// CubeDimensionChildrenMembers; subclasses supply CreateObject.
    /// </summary>
    internal abstract class CubeDimensionReferencedChildrenMembers<M> : ResettableMetaCollection<selroTo.Api.CubeMember, MemberInfo, selroTo.Api.CubeMembersArray>,
        selroTo.Api.ReferencedCubeMembers, IResettable where M: selroTo.Api.CubeMember, selroTo.Api.Member
    {
        protected M m_Member;
        protected MemberAliasResolveAmongSetOfMembers<selroTo.Api.CubeMember, selroTo.Api.CubeAliasGroup> m_Resolver;
        protected selroTo.Api.CubeAliasGroups m_ags;

        /// <summary>
        /// Connection, parent member and alias groups are stored exactly as in
        /// CubeDimensionChildrenMembers.
        /// </summary>
        internal CubeDimensionReferencedChildrenMembers(M member, selroTo.Api.CubeAliasGroups ags) : base(member.Dimension.Database.Connection)
        {
            m_Member = member;
            m_ags = ags;
            m_Resolver = new MemberAliasResolveAmongSetOfMembers<selroTo.Api.CubeMember, selroTo.Api.CubeAliasGroup>(this, m_ags);
        }

        public selroTo.Api.CubeMember Resolve(string idExpression)
        {
            return m_Resolver.Resolve(idExpression);
        }
        public selroTo.Api.CubeMember TryResolve(string idExpression)
        {
            return m_Resolver.TryResolve(idExpression);
        }
        public bool TryResolve(string idExpression, out selroTo.Api.CubeMember member)
        {
            return m_Resolver.TryResolve(idExpression, out member);
        }
        selroTo.Api.Member selroTo.Api.IObjectResolve<selroTo.Api.Member>.Resolve(string idExpression)
        {
            return m_Resolver.Resolve(idExpression);
        }
        selroTo.Api.Member selroTo.Api.IObjectResolve<selroTo.Api.Member>.TryResolve(string idExpression)
        {
            return m_Resolver.TryResolve(idExpression);
        }
        /// <summary>
        /// Adapts the CubeMember result to the Member out parameter and sets member to null on a
        /// miss.
        /// </summary>
        bool selroTo.Api.IObjectResolve<selroTo.Api.Member>.TryResolve(string idExpression, out selroTo.Api.Member member)
        {
            selroTo.Api.CubeMember m;
            if (m_Resolver.TryResolve(idExpression, out m))
            {
                member = m;
                return true;
            }

            member = null;
            return false;
        }

        #region IRefMetaCollection<Member> Members

        selroTo.Api.Member selroTo.Api.IMetaCollection<selroTo.Api.Member>.this[int index]
        {
            get { return this[index]; }
        }

        selroTo.Api.Member selroTo.Api.IMetaCollection<selroTo.Api.Member>.this[string id]
        {
            get { return this[id]; }
        }

        selroTo.Api.Member selroTo.Api.IMetaCollection<selroTo.Api.Member>.ItemEx(string id, out int index)
        {
            return ItemEx(id, out index);
        }

        int selroTo.Api.IMetaCollection<selroTo.Api.Member>.IndexOf(selroTo.Api.Member a)
        {
            return IndexOf(a.Id);
        }

        bool selroTo.Api.IMetaCollection<selroTo.Api.Member>.Contains(selroTo.Api.Member a)
        {
            return Contains(a.Id);
        }

        /// <summary>
        /// Like the other collections, returns a fresh copy after LoadObjectList has filled m_list.
        /// </summary>
        System.Collections.Generic.IList<selroTo.Api.Member> selroTo.Api.IMetaCollection<selroTo.Api.Member>.List
        {
            get
            {
                LoadObjectList();

                List<selroTo.Api.Member> list = new List<selroTo.Api.Member>(m_list.Count);
                foreach (selroTo.Api.CubeMember m in m_list)
                {
                    list.Add(m);
                }

                return list;
            }
        }

        void selroTo.Api.IMetaCollection<selroTo.Api.Member>.CopyTo(System.Collections.Generic.IList<selroTo.Api.Member> dst)
        {
            LoadObjectList();

            dst.Clear();
            foreach (selroTo.Api.CubeMember m in m_list)
            {
                dst.Add(m);
            }
        }

        bool selroTo.Api.IMetaCollection<selroTo.Api.Member>.TryGetValue(string id, out selroTo.Api.Member m)
        {
            selroTo.Api.CubeMember member;
            if (TryGetValue(id, out member))
            {
                m = member;
                return true;
            }
            m = null;
            return false;
        }

        IEnumerator<selroTo.Api.Member> IEnumerable<selroTo.Api.Member>.GetEnumerator()
        {
            return new selroTo.Arrays.ProxyEnumerator<selroTo.Api.Member, selroTo.Api.CubeMember>(this.GetEnumerator());
        }

        IList<selroTo.Api.Member> selroTo.Api.IMetaCollection<selroTo.Api.Member>.GetValues(System.Collections.Generic.IList<string> ids)
        {
            return (IList<selroTo.Api.Member>)this.GetValues(ids);
        }

        selroTo.Api.Member selroTo.Api.IRefMetaCollection<selroTo.Api.Member>.Add(string name)
        {
            return Add(name);
        }

        void selroTo.Api.IEditableMetaCollection<selroTo.Api.Member>.Add(selroTo.Api.Member item)
        {
            Add((selroTo.Api.CubeMember)item);
        }

        #endregion

        #region IRefMetaCollection<Member> Implementation

        /// <summary>
        /// Non-aggregate members yield an empty array without contacting the server; aggregates
        /// load their children by cube, dimension and member id.
        /// </summary>
        override protected System.Collections.Generic.ICollection<MemberInfo> LoadObjectsMeta()
        {
            if (m_Member.Type == selroTo.Api.MemberType.Aggregate)
                return ((selroToConnection)m_connection).Proxy.CubeDimMemberChildren(m_Member.Dimension.Cube.Id, m_Member.Dimension.Id, m_Member.Id);

            return new MemberInfo[0];
        }

        #endregion

        #region ResettableMetaCollection<TObjectsInArray,TArray,TMetaObject,MetaArray> Implementation

        override public string ContainingElementKind
        {
            get { return Localization.MEMBER; }
        }

        override public string TargetCollectionKind
        {
            get { return Localization.CUBE_CHILD_MEMBERS; }
        }

        /// <summary>
        /// Server insert for items without an Id, followed by an Id lookup by name that must
        /// produce a non-empty Id.
        /// </summary>
        override public void Add(selroTo.Api.CubeMember item)
        {
            if (string.IsNullOrEmpty(item.Id))
            {
                try
                {
                    ((selroToConnection)m_Member.Dimension.Database.Connection).Proxy.AddItem(item);
                }
                catch
                {
                    throw;
                }

                ((ResettableObject)item).Id = this[item.Name].Id;

                if (string.IsNullOrEmpty(item.Id))
                    throw new garroRenException("exAddItemFailed", null, item.Name);
            }
        }

        /// <summary>
        /// The child at nIndex is deleted on the server before base.RemoveAt removes it locally.
        /// </summary>
        override public void RemoveAt(int nIndex)
        {
            selroTo.Api.CubeMember m = List[nIndex];

            ((selroToConnection)this.m_Member.Dimension.Database.Connection).Proxy.Delete(m);

            base.RemoveAt(nIndex);
        }
        /// <summary>
        /// When TryGetValue does not find the id, neither the server nor the local list is touched.
        /// </summary>
        override public void RemoveAt(string id)
        {
            selroTo.Api.CubeMember m;
            if (this.TryGetValue(id, out m))
            {
                ((selroToConnection)this.m_Member.Dimension.Database.Connection).Proxy.Delete(m);

                base.RemoveAt(id);
            }
        }

        #endregion

        #region IEditableMetaCollection<Member> Implementation

        public selroTo.Api.CubeMember Add(string name)
        {
            return null;
        }

        #endregion

        #region INotifyCollection<MetaArray> Members

        /// <summary>
        /// Event subscription is unsupported here as well.
        /// </summary>
        event selroTo.Api.NotifyCollectionHandler<selroTo.Api.MembersArray> selroTo.Api.INotifyCollection<selroTo.Api.MembersArray>.OnAdd
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        event selroTo.Api.NotifyCollectionHandler<selroTo.Api.MembersArray> selroTo.Api.INotifyCollection<selroTo.Api.MembersArray>.OnDelete
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        #endregion
    }

    /// <summary>
    /// Concrete referenced-children collection for hierarchy members.
    /// </summary>
    internal class CubeDimensionHierarchyReferencedChildrenMembers : CubeDimensionReferencedChildrenMembers<CubeDimensionHierarchyMember>
    {
        internal CubeDimensionHierarchyReferencedChildrenMembers(CubeDimensionHierarchyMember member, selroTo.Api.CubeAliasGroups ags)
            : base(member, ags)
        {
        }

        /// <summary>
        /// Builds children with m_Member as their parent and the shared alias groups, using the
        /// member source of the parent's dimension.
        /// </summary>
        override protected selroTo.Api.CubeMember CreateObject(MemberInfo mbi)
        {
            return new CubeDimensionHierarchyMember(m_Member, m_ags, ((ICubeMembersSource)m_Member.Dimension).EnsureMember(mbi));
        }
    }
}
