/*
 * Implements cube-level and slice-level views of dimensions, plus the collections that load
 * dimension metadata through the connection proxy. CubeDimensionSharedDirect presents a database
 * dimension inside a cube: level data, the internal id and reset come from that database
 * dimension. Its Ensure methods add the database-level object there first, then read the
 * cube-level view back by the same key. SliceDimension forwards almost everything to a cube
 * dimension and adds only its slice, default member and subset.
 * ResettableIncrementalMetaCollection, the base of CubeDimensions, keeps an id map filled one item
 * at a time and an ordered list loaded in one piece, with each map entry recording its list
 * position.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace selroTo.GarroRen.Impl
{
    internal class CubeDimensionSharedDirect 
        : CubeDimension<CubeDimensionSharedDirectMembers, CubeDimensionSharedDirectRootMembers, CubeDimensionSharedDirectSubsets, CubeDimensionSharedDirectPropertyGroups, CubeDimensionSharedDirectAliasGroups>
        , ICubeMembersSource
        , IMembersSource
    {
        /// <summary>
        /// The database dimension whose data this cube dimension shares; Reset, MaxLevel,
        /// InternalId, the Ensure methods and FindMembersByLevel all go through it.
        /// </summary>
        protected DatabaseDimension m_ReferencedDimension;

        public CubeDimensionSharedDirect(DBCube cube, string name, DatabaseDimension ref_dimension)
            : base(cube, name)
        {
            m_ReferencedDimension = ref_dimension;

            // One alias group collection is handed to both the member and root collections and
            // also stored as m_AliasGroups, so all three work on the same alias set.
            CubeDimensionSharedDirectAliasGroups alg = new CubeDimensionSharedDirectAliasGroups(this);
            m_Members = new CubeDimensionSharedDirectMembers(this, alg);
            m_Roots = new CubeDimensionSharedDirectRootMembers(this, alg);
            m_Subsets = new CubeDimensionSharedDirectSubsets(this);
            m_PropertyGroups = new CubeDimensionSharedDirectPropertyGroups(this);
            m_AliasGroups = alg;
        }

        /// <summary>
        /// The referenced database dimension is reset before this cube's own collections, so its
        /// caches are dropped as well, not only this view's.
        /// </summary>
        public override void Reset()
        {
            m_ReferencedDimension.Reset();
            base.Reset();
        }

        public override int MaxLevel
        {
            get
            {
                return m_ReferencedDimension.MaxLevel;
            }
        }

        public override uint InternalId
        {
            get
            {
                return m_ReferencedDimension.InternalId;
            }
        }

        #region IMembersSource Members

        Api.Member IMembersSource.EnsureMember(MemberInfo mbi)
        {
            return EnsureMember(mbi);
        }

        Api.Member IMembersSource.EnsureNewMember(string name)
        {
            return EnsureNewMember(name);
        }

        /// <summary>
        /// Returns the cached cube member when the id is already known; otherwise it adds a new
        /// database-level member to the referenced dimension and then reads the cube-level member
        /// back through m_Members under the same id.
        /// </summary>
        public Api.CubeMember EnsureMember(MemberInfo mbi)
        {
            Api.CubeMember m = null;

            if (m_Members.TryGetCachedValue(mbi.Id, out m))
                return m;

            m_ReferencedDimension.Members.Add(new DatabaseDimensionMember(m_ReferencedDimension, mbi, m_ReferencedDimension.AliasGroups));

            return m_Members[mbi.Id];
        }

        /// <summary>
        /// Never creates anything: a name that m_Members cannot find through TryGetValue ends in
        /// exMetaMustExistInSuperSet.
        /// </summary>
        public Api.CubeMember EnsureNewMember(string name)
        {
            Api.CubeMember m = null;

            if (m_Members.TryGetValue(name, out m))
                return m;

            throw new garroRenException("exMetaMustExistInSuperSet");
        }

        #endregion

        #region IPropertyGroupsSource Members

        Api.PropertyGroup IMembersSource.EnsurePropertyGroup(PropertyGroupInfo pgi)
        {
            return EnsurePropertyGroup(pgi);
        }

        /// <summary>
        /// Same pattern as EnsureMember: cache hit by id, or add a database-level property group
        /// and read the cube-level one back by id.
        /// </summary>
        public Api.CubePropertyGroup EnsurePropertyGroup(PropertyGroupInfo pgi)
        {
            Api.CubePropertyGroup pg = null;

            if (m_PropertyGroups.TryGetCachedValue(pgi.Id, out pg))
                return pg;

            m_ReferencedDimension.PropertyGroups.Add(new DatabaseDimensionPropertyGroup(m_ReferencedDimension, pgi));

            return m_PropertyGroups[pgi.Id];
        }

        #endregion

        #region IAliasGroupsSource Members

        Api.AliasGroup IMembersSource.EnsureAliasGroup(AliasGroupInfo agi)
        {
            return EnsureAliasGroup(agi);
        }

        Api.AliasGroup IMembersSource.EnsureNewAliasGroup(string name)
        {
            return EnsureNewAliasGroup(name);
        }

        /// <summary>
        /// Checks the cache by the info's id; on a miss the alias group is created on the
        /// referenced database dimension and then read back from the shared alias collection.
        /// </summary>
        public Api.CubeAliasGroup EnsureAliasGroup(AliasGroupInfo agi)
        {
            Api.CubeAliasGroup ag = null;

            if (m_AliasGroups.TryGetCachedValue(agi.Id, out ag))
                return ag;

            m_ReferencedDimension.AliasGroups.Add(new DatabaseDimensionAliasGroup(m_ReferencedDimension, agi));

            return m_AliasGroups[agi.Id];
        }

        /// <summary>
        /// Unlike EnsureNewMember, a missing name is not an error: only the cache is checked by
        /// name, and on a miss a new alias group with that name is added to the database dimension
        /// and then fetched by name.
        /// </summary>
        public Api.CubeAliasGroup EnsureNewAliasGroup(string name)
        {
            Api.CubeAliasGroup ag = null;

            if (m_AliasGroups.TryGetCachedValue(name, out ag))
                return ag;

            m_ReferencedDimension.AliasGroups.Add(new DatabaseDimensionAliasGroup(m_ReferencedDimension, name));

            return m_AliasGroups[name];
        }

        #endregion

        public DatabaseDimension ReferencedDimension
        {
            get
            {
                return m_ReferencedDimension;
            }
        }

        /// <summary>
        /// Asks the database dimension for its members at the given level and maps each one to this
        /// cube's member by id, keeping their order; no members at that level gives an empty array.
        /// </summary>
        public override Api.CubeMembersArray FindMembersByLevel(int level)
        {
            Api.MembersArray array = m_ReferencedDimension.FindMembersByLevel(level);
            Arrays.CubeMembersArray res = new Arrays.CubeMembersArray();

            foreach (Api.Member m in array)
            {
                res.Add(Members[m.Id]);
            }

            return res;
        }

        /// <summary>
        /// Built from a cube dimension info record, as CubeDimensions.CreateObject does for
        /// ShareDirect; it sets up the same five collections as the name-based constructor.
        /// </summary>
        internal CubeDimensionSharedDirect(DBCube cube, Api.Old.CubeDimensionInfo cdi, DatabaseDimension ref_dimension)
            : base(cube, cdi)
        {
            m_ReferencedDimension = ref_dimension;

            CubeDimensionSharedDirectAliasGroups alg = new CubeDimensionSharedDirectAliasGroups(this);
            m_Members = new CubeDimensionSharedDirectMembers(this, alg);
            m_Roots = new CubeDimensionSharedDirectRootMembers(this, alg);
            m_Subsets = new CubeDimensionSharedDirectSubsets(this);
            m_PropertyGroups = new CubeDimensionSharedDirectPropertyGroups(this);
            m_AliasGroups = alg;
        }
    }

    /// <summary>
    /// A slice's view of one cube dimension: Slice, Member and Subset are its own state, and every
    /// other member forwards to m_refDimension.
    /// </summary>
    internal class SliceDimension : selroTo.ProxyObjects.NotifyObject, selroTo.Api.SliceDimension, InternalObject
    {
        #region Implementation
        private selroTo.Api.Slice m_slice;
        private selroTo.Api.CubeDimension m_refDimension;
        private selroTo.Api.CubeMember m_defMember;
        private selroTo.Api.ReferencedCubeMembers m_subset;
        #endregion

        #region Construction
        /// <summary>
        /// With this constructor Member and Subset stay null.
        /// </summary>
        public SliceDimension(selroTo.Api.Slice slice, selroTo.Api.CubeDimension m_refDimension)
        {
            m_slice = slice;
            this.m_refDimension = m_refDimension;
        }

        public SliceDimension(selroTo.Api.Slice slice, selroTo.Api.CubeDimension m_refDimension, string memberName, string subsetName)
        {
            m_slice = slice;
            this.m_refDimension = m_refDimension;
            // The return value of TryResolve is not checked, so an unresolved name leaves Member
            // as whatever TryResolve writes to its out parameter.
            m_refDimension.Members.TryResolve(memberName, out m_defMember);

            selroTo.Api.CubeSubset ss;

            // Subset is set only when the subset name is found; otherwise it stays null.
            if (m_refDimension.Subsets.TryGetValue(subsetName, out ss))
                m_subset = ss.Members;
        }

        #endregion

        #region Properties

        public selroTo.Api.Slice Slice
        {
            get
            {
                return m_slice;
            }
        }

        public selroTo.Api.CubeDimension Dimension
        {
            get
            {
                return m_refDimension;
            }
        }

        public selroTo.Api.CubeMember Member
        {
            get
            {
                return m_defMember;
            }
        }

        public selroTo.Api.ReferencedCubeMembers Subset
        {
            get
            {
                return m_subset;
            }
        }

        #endregion

        #region CubeDimension
        public selroTo.Api.CubeAliasGroups AliasGroups
        {
            get
            {
                return m_refDimension.AliasGroups;
            }
        }

        public selroTo.Api.Cube Cube
        {
            get
            {
                return m_refDimension.Cube;
            }
        }

        public selroTo.Api.CubeMembers Members
        {
            get
            {
                return m_refDimension.Members;
            }
        }

        public selroTo.Api.CubePropertyGroups PropertyGroups
        {
            get
            {
                return m_refDimension.PropertyGroups;
            }
        }

        public selroTo.Api.ReferencedCubeMembers Roots
        {
            get
            {
                return m_refDimension.Roots;
            }
        }

        public selroTo.Api.CubeSubsets Subsets
        {
            get
            {
                return m_refDimension.Subsets;
            }
        }
        #endregion

        #region Dimension
        public selroTo.Api.CubeMembersArray FindMembersByLevel(int level)
        {
            return m_refDimension.FindMembersByLevel(level);
        }

        /// <summary>
        /// Returns the same array as the public FindMembersByLevel, cast to MembersArray.
        /// </summary>
        selroTo.Api.MembersArray selroTo.Api.Dimension.FindMembersByLevel(int level)
        {
            return (selroTo.Api.MembersArray)this.FindMembersByLevel(level);
        }

        /// <summary>
        /// The explicit Dimension members hand back the same objects as the typed properties, under
        /// the wider interface types.
        /// </summary>
        selroTo.Api.AliasGroups selroTo.Api.Dimension.AliasGroups
        {
            get
            {
                return m_refDimension.AliasGroups;
            }
        }

        public selroTo.Api.Database Database
        {
            get
            {
                return m_refDimension.Database;
            }
        }

        /// <summary>
        /// The setter writes through to the cube dimension, so a description changed here is
        /// changed for that dimension, not just for this slice.
        /// </summary>
        public string Description
        {
            get
            {
                return m_refDimension.Description;
            }
            set
            {
                m_refDimension.Description = value;
            }
        }

        public selroTo.Api.DimensionAccessRightGroups Groups
        {
            get
            {
                return m_refDimension.Groups;
            }
        }

        public int MaxLevel
        {
            get
            {
                return m_refDimension.MaxLevel;
            }
        }

        selroTo.Api.Members selroTo.Api.Dimension.Members
        {
            get
            {
                return this.Members;
            }
        }

        selroTo.Api.PropertyGroups selroTo.Api.Dimension.PropertyGroups
        {
            get
            {
                return this.PropertyGroups;
            }
        }

        selroTo.Api.ReferencedMembers selroTo.Api.Dimension.Roots
        {
            get
            {
                return this.Roots;
            }
        }

        selroTo.Api.Subsets selroTo.Api.Dimension.Subsets
        {
            get
            {
                return this.Subsets;
            }
        }
        #endregion

        #region Meta
        public string Id
        {
            get
            {
                return m_refDimension.Id;
            }
        }

        public uint InternalId
        {
            get
            {
                // The cube dimension must also implement InternalObject; otherwise this cast
                // throws InvalidCastException.
                return ((InternalObject)m_refDimension).InternalId;
            }
        }

        public string Name
        {
            get
            {
                return m_refDimension.Name;
            }
        }

        public DateTime LastUpdated
        {
            get
            {
                return m_refDimension.LastUpdated;
            }
        }

        public selroTo.Api.MetaType MetaType
        {
            get
            {
                return m_refDimension.MetaType;
            }
        }

        #endregion

        #region IChangeable Members

        /// <summary>
        /// Changes are applied on the underlying cube dimension, and IsModified reports that
        /// dimension's state.
        /// </summary>
        public void ApplyChanges()
        {
            m_refDimension.ApplyChanges();
        }

        public bool IsModified
        {
            get
            {
                return m_refDimension.IsModified;
            }
        }

        #endregion
    }

    /// <summary>
    /// Инкапсулирует все измерения базы
    /// </summary>
    internal class DatabaseDimensions : UpdatableResettableMetaCollection<Api.Dimension, Api.Old.DimensionInfo, Api.DimensionsArray>, selroTo.Api.Dimensions
    {
        DB m_Database;
        /// <summary>
        /// Loads its items through the connection's proxy and creates each one as a
        /// DatabaseDimension bound to this database.
        /// </summary>
        internal DatabaseDimensions(DB db)
            : base(db.Connection)
        {
            m_Database = db;
        }

        #region Implementation of abstract functions
        override public string ContainingElementKind
        {
            get
            {
                return Localization.DIMENSION;
            }
        }

        override public string TargetCollectionKind
        {
            get
            {
                return Localization.Database_DIMENSIONS;
            }
        }

        /// <summary>
        /// The new dimension has no id and is not on the server yet; it is sent only when passed to
        /// Add.
        /// </summary>
        public Api.Dimension NewItem(string name)
        {
            return new DatabaseDimension(m_Database, name);
        }
        protected override System.Collections.Generic.ICollection<Api.Old.DimensionInfo> LoadObjectsMeta()
        {
            return ((selroToConnection)m_connection).Proxy.Dimensions();
        }

        protected override Api.Dimension CreateObject(Api.Old.DimensionInfo di)
        {
            return new DatabaseDimension(m_Database, di);
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Only items with an empty id are sent to the server; an item that already has an id is
        /// neither sent nor cached here. The cast requires a DatabaseDimension.
        /// </summary>
        override public void Add(Api.Dimension item)
        {
            if (String.IsNullOrEmpty(item.Id))
            {
                DatabaseDimension db_d = (DatabaseDimension)item;
                try
                {
                    ((selroToConnection)Connection).Proxy.AddItem(db_d);
                }
                catch
                {
                    throw;
                }

                // The list is read again so that it holds the new dimension.
                Reset();
                ((ResettableObject)item).Id = this[db_d.Name].Id;

                // The id is taken from the reloaded collection by the dimension's name; if that
                // yields no id the add is reported as failed.
                if (String.IsNullOrEmpty(item.Id))
                    throw new garroRenException("exAddItemFailed", null, db_d.Name);
            }
        }

        /// <summary>
        /// The server delete runs first and uses the dimension's name; if it throws, the local
        /// collection is left unchanged.
        /// </summary>
        public override void RemoveAt(int nIndex)
        {
            Api.Dimension id = List[nIndex];
            ((selroToConnection)Connection).Proxy.DeleteDimension(id.Name);
            base.RemoveAt(nIndex);
        }

        /// <summary>
        /// An id that cannot be found is ignored with no server call.
        /// </summary>
        public override void RemoveAt(string id)
        {
            Api.Dimension d = null;

            if (TryGetValue(id, out d))
            {
                ((selroToConnection)Connection).Proxy.DeleteDimension(d.Name);
                base.RemoveAt(id);
            }
        }
        #endregion
    }

    /// <summary>
    /// Caches metadata objects two ways. m_map maps id to a Tag, filled by single-id lookups or by
    /// loading the whole list. m_list holds the full ordered list from LoadObjectsMeta and is
    /// loaded only when needed. Position-based members load the list first, while id lookups can be
    /// served by the map alone.
    /// </summary>
    internal abstract class ResettableIncrementalMetaCollection<T, M, ARRAY> : ResettableCollection, IResettableMetaCollection<T>, Api.INotifyCollection<ARRAY>, IIdentityChanger
        where T : class, Api.Meta
        where M : Identity
        where ARRAY : Api.MetaArray
    {
        /// <summary>
        /// Uses Api.Comparer.Instance for keys. It can hold entries not in m_list; their Tag.idx is
        /// -1.
        /// </summary>
        protected Dictionary<string, Tag> m_map;
        /// <summary>
        /// Null means the list has not been loaded (EmptyCache); an empty list means it was loaded
        /// and had no items.
        /// </summary>
        protected List<T> m_list;

        /// <summary>
        /// Pairs a cached object with its position in m_list, or -1 when it is only known from a
        /// lookup by id.
        /// </summary>
        protected class Tag
        {
            public T obj;
            public int idx;
            public Tag(T o)
            {
                obj = o;
                idx = -1;
            }
            public Tag(T o, int i)
            {
                obj = o;
                idx = i;
            }
        }

        #region Virtual Functions
        protected abstract M LoadObjectMeta(string id);
        protected abstract System.Collections.Generic.ICollection<M> LoadObjectsMeta();
        protected abstract T CreateObject(M m);
        #endregion

        internal ResettableIncrementalMetaCollection(selroTo.Api.Connection connection)
            : base(connection)
        {
            m_map = new Dictionary<string, Tag>(Api.Comparer.Instance);
            m_list = null;
        }

        #region IResettableMetaCollection<T> Members

        /// <summary>
        /// Adds to the map only, with position -1; a duplicate id makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        public void AddToMap(T t)
        {
            m_map.Add(t.Id, new Tag(t));
        }

        /// <summary>
        /// Looks only in the map and never calls LoadObjectMeta.
        /// </summary>
        public bool TryGetCachedValue(string id, out T t)
        {
            Tag res;

            if (m_map.TryGetValue(id, out res))
            {
                t = res.obj;
                return true;
            }

            t = default(T);

            return false;
        }

        /// <summary>
        /// After a reset the next access reloads, and CreateObject makes new objects; instances
        /// handed out earlier are no longer the cached ones.
        /// </summary>
        public override void Reset()
        {
            m_map.Clear();
            m_list = null;
        }

        /// <summary>
        /// The result has the same length and order as ids, with null where an id was not found;
        /// each miss calls LoadObjectMeta through TryGetValue.
        /// </summary>
        public IList<T> GetValues(IList<string> ids)
        {
            List<T> l = new List<T>();
            T t;
            foreach (string s in ids)
                if (TryGetValue(s, out t))
                    l.Add(t);
                else
                    l.Add(null);

            return l;
        }
        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            LoadObjectList();
            return m_list.GetEnumerator();
        }

        #endregion

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            LoadObjectList();
            return m_list.GetEnumerator();
        }

        #endregion

        #region IMetaCollection<T> Members

        public int Count
        {
            get
            {
                LoadObjectList();
                return m_list.Count;
            }
        }

        public T this[int index]
        {
            get
            {
                LoadObjectList();
                return m_list[index];
            }
        }

        public T this[string id]
        {
            get
            {
                Tag r;

                // Map hit first; on a miss the single item's metadata is loaded, and a null result
                // or any loading exception is reported through ThrowKeyNotFoundException, with the
                // trailing throws as a fallback.
                if (m_map.TryGetValue(id, out r))
                    return r.obj;

                M mi;
                try
                {
                    mi = LoadObjectMeta(id);
                    if (mi == null)
                    {
                        this.ThrowKeyNotFoundException(id);
                        throw new KeyNotFoundException();
                    }
                }
                catch (Exception e)
                {
                    this.ThrowKeyNotFoundException(id, e);
                    throw e;
                }

                // The new object enters the map with position -1 and is not added to m_list; a
                // later full list load finds this Tag and reuses the object, only setting its
                // position.
                r = new Tag(CreateObject(mi));
                m_map.Add(id, r);
                return r.obj;
            }
        }

        /// <summary>
        /// Returns a copy, so changing it does not change the collection.
        /// </summary>
        public IList<T> List
        {
            get
            {
                LoadObjectList();
                return new List<T>(m_list);
            }
        }

        /// <summary>
        /// Works like the id indexer but returns false when the metadata is null; exceptions from
        /// LoadObjectMeta still propagate.
        /// </summary>
        public bool TryGetValue(string id, out T t)
        {
            Tag r;

            if (m_map.TryGetValue(id, out r))
            {
                t = r.obj;
                return true;
            }

            M mi = LoadObjectMeta(id);
            if (mi != null)
            {
                r = new Tag(CreateObject(mi));
                m_map.Add(id, r);
                t = r.obj;
                return true;
            }

            t = default(T);
            return false;
        }

        /// <summary>
        /// Loads the list, then indexes the map directly, so an unknown id throws
        /// KeyNotFoundException; an object cached only by id lookup comes back with idx -1.
        /// </summary>
        public T ItemEx(string id, out int idx)
        {
            LoadObjectList();

            Tag r = m_map[id];
            idx = r.idx;
            return r.obj;
        }

        /// <summary>
        /// Returns -1 both for unknown ids and for objects cached only by id lookup.
        /// </summary>
        public int IndexOf(string id)
        {
            Tag r = null;
            LoadObjectList();

            if (m_map.TryGetValue(id, out r))
                return r.idx;

            return -1;
        }

        /// <summary>
        /// Besides the id, the cached object must Equal t, so another instance with the same id
        /// gives -1 unless Equals says they match.
        /// </summary>
        public int IndexOf(T t)
        {
            if (t == null)
                return -1;
            LoadObjectList();

            Tag r;

            if (m_map.TryGetValue(t.Id, out r))
            {
                if (r.obj.Equals(t))
                    return r.idx;
            }

            return -1;
        }

        /// <summary>
        /// Built on IndexOf, so an object present only in the map counts as not contained.
        /// </summary>
        public bool Contains(string id)
        {
            return IndexOf(id) != -1;
        }

        public bool Contains(T t)
        {
            return IndexOf(t) != -1;
        }

        public void CopyTo(IList<T> dst)
        {
            LoadObjectList();
            dst.Clear();
            foreach (T t in m_list)
                dst.Add(t);
        }
        #endregion

        #region IIdentityChanger Members
        /// <summary>
        /// Moves the Tag to the new key, keeping its object and position; a missing oldId throws
        /// KeyNotFoundException and an existing newId throws ArgumentException.
        /// </summary>
        public void ChangeIdentity(string oldId, string newId)
        {
            Tag t = m_map[oldId];
            m_map.Remove(oldId);
            m_map.Add(newId, t);
        }
        #endregion

        /// <summary>
        /// Rebuilds m_list in the order of m. Existing Tags are reused and given their new
        /// position; missing ones are created. Example: map holds B with idx -1 and m is [A, B, C],
        /// so A becomes 0, the same B object becomes 1, and C becomes 2.
        /// </summary>
        public void LoadObjectList(System.Collections.Generic.ICollection<M> m)
        {
            m_list = new List<T>(m.Count);
            int idx = 0;
            Tag R;
            foreach (M i in m)
            {
                if (m_map.TryGetValue(i.Id, out R))
                    R.idx = idx;
                else
                {
                    R = new Tag(CreateObject(i), idx);
                    m_map.Add(i.Id, R);
                }
                m_list.Add(R.obj);
                ++idx;
            }
        }

        /// <summary>
        /// Loads only while m_list is null, so a list already loaded is not refreshed until Reset.
        /// </summary>
        public void LoadObjectList()
        {
            if (EmptyCache)
                LoadObjectList(LoadObjectsMeta());
        }

        /// <summary>
        /// Called after a removal at threshold. Example: [A0, B1, C2] with B removed at 1 leaves C
        /// at 1. Map-only entries keep -1 because they are below any valid threshold.
        /// </summary>
        protected void DecreaseMapIndexes(int threshold)
        {
            foreach (Tag tag in m_map.Values)
                if (tag.idx >= threshold)
                    --tag.idx;
        }

        public override bool EmptyCache
        {
            get
            {
                return m_list == null;
            }
        }

        #region ICollection<T> Members

        /// <summary>
        /// Appends through Insert(item, -1); this only updates the caches unless a subclass
        /// override does more.
        /// </summary>
        public virtual void Add(T item)
        {
            Insert(item, -1);
        }

        /// <summary>
        /// Removes from the front one item at a time through the virtual RemoveAt, so subclass
        /// overrides, such as server deletes, run for every item.
        /// </summary>
        public virtual void Clear()
        {
            while (Count != 0)
                RemoveAt(0);
        }

        /// <summary>
        /// index -1 appends. Inserting in the middle shifts the idx of later entries up by one, so
        /// their cached positions stay in step with the list.
        /// </summary>
        public void Insert(T item, int index)
        {
            // The list is loaded first so that the index refers to the full list. Example:
            // inserting X at 1 into [A, B, C] moves B to 2 and C to 3, and X takes 1.
            LoadObjectList();
            if (index == -1)
            {
                index = m_list.Count;
                m_list.Add(item);
            }
            else
            {
                foreach (Tag t in m_map.Values)
                    if (t.idx >= index)
                        ++t.idx;
                m_list.Insert(index, item);
            }

            // If the id is already mapped, only the position is updated and the Tag keeps its
            // earlier object, even if item is a different instance.
            if (m_map.TryGetValue(item.Id, out Tag tag))
                tag.idx = index;
            else
            {
                tag = new Tag(item, index);
                m_map.Add(item.Id, tag);
            }
        }

        /// <summary>
        /// Применимо только для типизированной коллекции
        /// </summary>
        public void Remove(object identity)
        {
            // Dispatches on the runtime type: int removes by position, string by id, a meta object
            // by its Id; any other value is ignored.
            if (identity is int)
                RemoveAt((int)identity);
            else if (identity is string)
                RemoveAt((string)identity);
            else if (identity is Api.Meta)
                RemoveAt(((Api.Meta)identity).Id);
        }

        /// <summary>
        /// this[nIndex] loads the list if needed; the entry then leaves both caches and later
        /// positions shift down.
        /// </summary>
        public virtual void RemoveAt(int nIndex)
        {
            m_map.Remove(this[nIndex].Id);
            m_list.RemoveAt(nIndex);
            DecreaseMapIndexes(nIndex);
        }

        /// <summary>
        /// An unknown id does nothing. A map-only entry (idx -1) leaves the map and does not touch
        /// m_list.
        /// </summary>
        public virtual void RemoveAt(string id)
        {
            Tag r;

            if (m_map.TryGetValue(id, out r))
            {
                m_map.Remove(id);
                if (r.idx != -1)
                {
                    m_list.RemoveAt(r.idx);
                    DecreaseMapIndexes(r.idx);
                }
            }
        }
        #endregion

        #region IDumpCollection

        public override void Dump(selroTo.Api.IDumpWriter dumpWriter, string offset)
        {
            // The map is dumped when the list is not loaded or the map holds more entries, since
            // the map then has items the list lacks; otherwise the list is dumped, and nothing is
            // written when both are empty.
            if (m_map != null && m_map.Count > 0
                && (m_list == null || m_map.Count > m_list.Count)
                )
            {
                dumpWriter.WriteLine(String.Format("{0}{1} ({2}):", offset, TargetCollectionKind, m_map.Count));
                foreach (Tag r in m_map.Values)
                    ((IInlineDumpObject)r.obj).Dump(dumpWriter, offset + "|\t");
            }
            else if (m_list != null && m_list.Count > 0)
            {
                dumpWriter.WriteLine(String.Format("{0}{1} ({2}):", offset, TargetCollectionKind, m_list.Count));
                foreach (T t in m_list)
                    ((IInlineDumpObject)t).Dump(dumpWriter, offset + "|\t");
            }
        }

        /// <summary>
        /// Counts the list when it is loaded and non-empty; otherwise it counts the map, matching
        /// what CacheItem walks.
        /// </summary>
        public override int CacheCount
        {
            get
            {
                if(!OrderDefined)
                    return m_map.Count;
                return m_list.Count;
            }
        }

        public override bool OrderDefined
        {
            get
            {
                return m_list != null && m_list.Count != 0;
            }
        }

        /// <summary>
        /// Without a defined order the map is walked in enumeration order until the index is
        /// reached; an index past the end throws IndexOutOfRangeException.
        /// </summary>
        public override IInlineDumpObject CacheItem(int index)
        {
            if (OrderDefined)
                return (IInlineDumpObject)m_list[index];

            int idx = 0;
            foreach (Tag t in m_map.Values)
            {
                if (idx == index)
                    return (IInlineDumpObject)t.obj;
                ++idx;
            }

            throw new IndexOutOfRangeException("index");
        }
        #endregion
        #region IIntKeyCollection Members

        /// <summary>
        /// Loads the full list and scans it linearly for a matching InternalId; returns null when
        /// none matches, and each item must implement InternalObject.
        /// </summary>
        public T GetValueByKey(int key)
        {
            for (int i = 0; i < Count; i++)
            {
                T obj = this[i];
                if (((InternalObject)obj).InternalId == key)
                    return obj;
            }
            return default(T);
        }

        #endregion

        #region INotifyCollection<ARRAY> Members

        /// <summary>
        /// Subscribing to or unsubscribing from either event throws NotSupportedException.
        /// </summary>
        event selroTo.Api.NotifyCollectionHandler<ARRAY> Api.INotifyCollection<ARRAY>.OnAdd
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        event selroTo.Api.NotifyCollectionHandler<ARRAY> Api.INotifyCollection<ARRAY>.OnDelete
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        #endregion
    }

    /// <summary>
    /// Инкапсулирует измерения куба
    /// </summary>
    internal class CubeDimensions : ResettableIncrementalMetaCollection<Api.CubeDimension, Api.Old.CubeDimensionInfo, Api.CubeDimensionsArray>
                                  , selroTo.Api.CubeDimensions
    {
        /// <summary>
        /// The owning cube; its id is the key for every server call and its database supplies the
        /// shared dimensions.
        /// </summary>
        private DBCube m_Cube;

        #region Construction
        internal CubeDimensions(DBCube c)
            : base(c.Connection)
        {
            m_Cube = c;
        }

        #endregion

        #region Abstract Implementation
        override public string ContainingElementKind
        {
            get
            {
                return Localization.DIMENSION;
            }
        }

        override public string TargetCollectionKind
        {
            get
            {
                return Localization.CUBE_DIMENSIONS;
            }
        }

        /// <summary>
        /// Wraps the database dimension of that name as a shared-direct cube dimension; it joins
        /// the cube only when passed to Add.
        /// </summary>
        public Api.CubeDimension NewItem(string name)
        {
            Api.Dimension ref_dim = m_Cube.Database.Dimensions[name];
            return new CubeDimensionSharedDirect(m_Cube, name, (DatabaseDimension)ref_dim);
        }
        #endregion

        #region Implementation
        /// <summary>
        /// Only items with an empty id are sent. The name is then used as the key for this[...],
        /// which checks the map and otherwise asks the server for that cube dimension; the id is
        /// copied from the returned object, and item itself is not cached.
        /// </summary>
        public override void Add(Api.CubeDimension item)
        {
            if (String.IsNullOrEmpty(item.Id))
            {
                try
                {
                    ((selroToConnection)Connection).Proxy.AddItem(item);
                }
                catch
                {
                    throw;
                }

                ((ResettableObject)item).Id = this[item.Name].Id;

                if (String.IsNullOrEmpty(item.Id))
                    throw new garroRenException("exAddItemFailed", null, item.Name);
            }
        }
        protected override Api.Old.CubeDimensionInfo LoadObjectMeta(string id)
        {
            return ((selroToConnection)m_connection).Proxy.CubeDimension(m_Cube.Id, id);
        }

        /// <summary>
        /// A cube with no id yet gets an empty list without a server call.
        /// </summary>
        protected override ICollection<Api.Old.CubeDimensionInfo> LoadObjectsMeta()
        {
            if (String.IsNullOrEmpty(m_Cube.Id))
                return new Api.Old.CubeDimensionInfo[] { };
            return ((selroToConnection)m_connection).Proxy.CubeDimensions(m_Cube.Id);
        }

        /// <summary>
        /// Picks the implementation from the sharing type. ShareDirect looks up the database
        /// dimension by the cube dimension's own id, and ShareWithOverride uses shared_id instead.
        /// NoSharing and any other value give a cube-specific dimension.
        /// </summary>
        protected override Api.CubeDimension CreateObject(Api.Old.CubeDimensionInfo cdi)
        {
            switch (cdi.sharing)
            {
                case SharingType.NoSharing:
                    return new CubeDimensionSpecific(m_Cube, cdi);
                case SharingType.ShareDirect:
                    DatabaseDimension sdh = (DatabaseDimension)m_Cube.Database.Dimensions[cdi.Id];
                    return new CubeDimensionSharedDirect(m_Cube, cdi, sdh);
                case SharingType.ShareWithOverride:
                    DatabaseDimension odh = (DatabaseDimension)m_Cube.Database.Dimensions[cdi.shared_id];
                    return new CubeDimensionSharedWithOverride(m_Cube, odh, cdi);
                default:
                    return new CubeDimensionSpecific(m_Cube, cdi);
            }
        }
        #endregion
    }
}
