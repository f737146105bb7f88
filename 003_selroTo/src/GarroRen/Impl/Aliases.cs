using System;
using System.Collections.Generic;
using selroTo.Api;
using selroTo.Arrays;
using selroTo.ProxyObjects;

namespace selroTo.GarroRen.Impl {
    /// <summary>
    /// Lazily built cache of wrapper objects over a shared source collection, keyed by Id in one
    /// map and by a derived second key in the other, with a positional list that mirrors the source
    /// order.
    /// </summary>
    internal abstract class ResettableSharedDirectMetaCollection2<T, M, S, ARRAY> 
        : CollectionDescription
        , IResettableMetaCollection<T>
        , IKeyCollection<T>
        , INotifyCollection<ARRAY>
            where T : class, Meta
            where M : Meta
            where S : IResettableMetaCollection2<M>
            where ARRAY : MetaArray {
        
        protected S m_source;
        protected Id2 m_id2;

        /// <summary>
        /// Both maps use Comparer.Instance, so key equality follows that comparer rather than
        /// ordinal string equality.
        /// </summary>
        protected Dictionary<string, T> m_map;
        /// <summary>
        /// Keyed by the value m_id2 computes for each item; every item cached by Id is also cached
        /// here, which AddItem keeps in step.
        /// </summary>
        protected Dictionary<string, T> m_map2;
        /// <summary>
        /// Null until first positional access; once built it has one slot per source item, and a
        /// null slot means that item is not created yet.
        /// </summary>
        protected List<T> m_list;
        /// <summary>
        /// Only meaningful while m_list is non-null; InitiateObjectList sets it to false whenever
        /// it builds a new list.
        /// </summary>
        protected bool m_cache_is_full;

        internal ResettableSharedDirectMetaCollection2(S source, Id2 id2) {
            m_source = source;
            m_id2 = id2;
            m_map = new Dictionary<string, T>(Comparer.Instance);
            m_map2 = new Dictionary<string, T>(Comparer.Instance);
            m_list = null;}

        public delegate string Id2(T t);

        /// <summary>
        /// Drops every cached wrapper; the next access rebuilds them from m_source, so any wrapper
        /// handed out earlier is no longer the cached instance.
        /// </summary>
        public void Reset() {
            m_map.Clear();
            m_map2.Clear();
            m_list = null;}


        protected abstract T CreateObject(M m);

        #region IMetaCollection

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            LoadObjectList();
            return m_list.GetEnumerator();}


        public IEnumerator<T> GetEnumerator() {
            LoadObjectList();
            return m_list.GetEnumerator();}

        public int Count {
            get {
                return m_source.Count;}}


        public T this[int index] {

            get {
                // The list is sized from m_source.Count; an index outside that range throws from
                // the List indexer.
                InitiateObjectList(index);
                T t = m_list[index];
                if(t == null) {
                    // Objects created by position go only into m_list, not into the maps, so a
                    // later lookup by Id can create a second wrapper for the same source item.
                    t = CreateObject(m_source[index]);
                    m_list[index] = t;}
                return t;}}

        
        public IList<T> List {
            get {
                LoadObjectList();
                // Returns a copy, so changes by the caller do not touch the cache.
                return new List<T>(m_list);}}


        /// <summary>
        /// Keeps the two maps consistent: if the second key is already present, the Id entry just
        /// added is removed before the exception is rethrown.
        /// </summary>
        protected void AddItem(T t) {
            // Throws if the Id is already cached, so callers check m_map before creating a new
            // object.
            m_map.Add(t.Id, t);
            try {
                m_map2.Add(m_id2(t), t);}
            catch(Exception e) {
                m_map.Remove(t.Id);
                // Rethrowing with "throw e" resets the exception's stack trace to this point.
                throw e;}}


        /// <summary>
        /// Name
        /// </summary>
        public T this[string id] {

            get {
                T t;
                if(m_map.TryGetValue(id, out t)) {
                    return t;}

                // Unlike TryGetValue, an unknown Id surfaces whatever m_source's indexer does for
                // a missing key.
                M m = m_source[id];
                t = CreateObject(m);
                AddItem(t);
                return t;}}

        /// <summary>
        /// Item2
        /// </summary>
        public T Item2(string id) {
            T t;
            if(m_map2.TryGetValue(id, out t)) {
                return t;}
            M m = m_source.Item2(id);
            t = CreateObject(m);
            AddItem(t);
            return t;}



        /// <summary>
        /// The result has one entry per requested id in the same order, with null where an id is
        /// not found.
        /// </summary>
        public IList<T> GetValues(IList<string> ids) {
            List<T> l = new List<T>();
            foreach(string id in ids) {
                T temp;
                if(TryGetValue(id, out temp)) {
                    l.Add(temp);}
                else {
                    l.Add(null);}}
            return l;}


        /// <summary>
        /// Name
        /// </summary>
        public bool TryGetValue(string id, out T t) {
            if(m_map.TryGetValue(id, out t)) {
                return true;}
            M m;
            if(m_source.TryGetValue(id, out m)) {
                t = CreateObject(m);
                AddItem(t);
                return true;}
            t = null;
            return false;}

        /// <summary>
        /// Item2
        /// </summary>
        public bool TryGetValue2(string id, out T t) {
            if(m_map2.TryGetValue(id, out t)) {
                return true;}

            M m;
            if(m_source.TryGetValue2(id, out m)) {
                t = CreateObject(m);
                AddItem(t);
                return true;}

            t = null;
            return false;}


        /// <summary>
        /// This method is similar to <C>TryGetValue</C>,
        /// but doesn't cause any server communication.
        /// Therfore, <C>GetCachedValue</C> only returns, if <C>Id</C> has already
        /// be requested before.
        /// </summary>
        public bool TryGetCachedValue(string id, out T t) {
            if(m_map.TryGetValue(id, out t)) {
                return true;}
            M m;
            if(m_source.TryGetCachedValue(id, out m)) {
                t = CreateObject(m);
                AddItem(t);
                return true;}
            t = null;
            return false;}

        /// <summary>
        /// TryGetCachedValue2
        /// </summary>
        public bool TryGetCachedValue2(string id, out T t) {
            if(m_map2.TryGetValue(id, out t)) {
                return true;}
            M m;
            if(m_source.TryGetCachedValue2(id, out m)) {
                t = CreateObject(m);
                AddItem(t);
                return true;}
            t = null;
            return false;}


        /// <summary>
        /// ItemEx
        /// </summary>
        public T ItemEx(string id, out int idx) {
            // m_list is built first, as the indexer does, if nothing has built it yet.
            M m = m_source.ItemEx(id, out idx);
            InitiateObjectList(idx);
            T t = m_list[idx];
            if(t == null) {
                t = CreateObject(m);
                m_list[idx] = t;}
            return t;}

        /// <summary>
        /// ItemEx2
        /// </summary>
        public T ItemEx2(string id, out int idx) {
            M m = m_source.ItemEx2(id, out idx);
            InitiateObjectList(idx);
            T t = m_list[idx];
            if(t == null) {
                t = CreateObject(m);
                m_list[idx] = t;}
            return t;}

        /// <summary>
        /// IndexOf
        /// </summary>
        public int IndexOf(string id) {
            return m_source.IndexOf(id);}

        /// <summary>
        /// IndexOf2
        /// </summary>
        public int IndexOf2(string id) {
            return m_source.IndexOf2(id);}

        /// <summary>
        /// IndexOf
        /// </summary>
        public int IndexOf(T t) {
            return IndexOf(t.Id);}

        /// <summary>
        /// IndexOf2
        /// </summary>
        public int IndexOf2(T t) {
            return IndexOf2(m_id2(t));}


        /// <summary>
        /// Contains
        /// </summary>
        public bool Contains(string id) {
            return m_source.Contains(id);}

        /// <summary>
        /// Contains2
        /// </summary>
        public bool Contains2(string id) {
            return m_source.Contains2(id);}

        /// <summary>
        /// Contains
        /// </summary>
        public bool Contains(T t) {
            return m_source.Contains(t.Id);}
        
        /// <summary>
        /// CopyTo
        /// </summary>
        public void CopyTo(IList<T> dst) {
            LoadObjectList();
            dst.Clear();
            foreach(T t in m_list) {
                dst.Add(t);}}
        
        /// <summary>
        /// InitiateObjectList
        /// </summary>
        public void InitiateObjectList(int idx) {
            // Builds the slots only once; a later change in m_source.Count is not reflected until
            // Reset sets m_list back to null.
            if(m_list == null) {
                m_cache_is_full = false;
                int count = m_source.Count;
                m_list = new List<T>(count);
                for(int i = 0; i < count; i++) {
                    m_list.Add(null);}}}

        /// <summary>
        /// LoadObjectList
        /// </summary>
        public void LoadObjectList() {
            // The argument is ignored; this only makes sure the list exists before the fill loop.
            InitiateObjectList(m_source.Count);
            // Fills every empty slot once, so repeated enumeration does no more source lookups
            // until Reset.
            if(!m_cache_is_full) {
                for(int i = 0, l = m_source.Count; i < l; i++) {
                    T t = m_list[i];
                    if(t == null) {
                        m_list[i] = CreateObject(m_source[i]);}}
                m_cache_is_full = true;}}
        
        public virtual void Add(T item) {
            throw new Exception("The method or operation is not implemented.");}
        
        public void Clear() {
            throw new Exception("The method or operation is not implemented.");}
        
        /// <summary>
        /// Dispatches on the runtime type; any other argument, including null, is silently ignored.
        /// </summary>
        public void Remove(object identity) {
            if(identity is int) {
                RemoveAt((int)identity);
                return;}
            if(identity is string) {
                RemoveAt((string)identity);
                return;}
            if(identity is Meta) {
                RemoveAt(((Meta)identity).Id);
                return;}}

        public virtual void RemoveAt(int nIndex) {
            throw new Exception("The method or operation is not implemented.");}
        
        public virtual void RemoveAt(string id) {
            throw new Exception("The method or operation is not implemented.");}

        #endregion

        #region IIdentityChanger

        /// <summary>
        /// Moves the cached object to newId in both maps; m_map must hold oldId or the indexer
        /// throws.
        /// </summary>
        public void ChangeIdentity(string oldId, string newId) {
            T t = m_map[oldId];
            m_map.Remove(oldId);
            m_map.Add(newId, t);
            
            // The second map is rekeyed only where it holds this object under oldId, that is where
            // the second key was the Id.
            T t2;
            if(m_map2.TryGetValue(oldId, out t2) && t2 == t) {
                m_map2.Remove(oldId);
                m_map2.Add(newId, t);}}

        #endregion

        public override void Dump(IDumpWriter dumpWriter, string offset) {

            // it will probably be quicker to use the map
            if((m_map != null) && (m_map.Count > 0) && ((m_list == null) || (m_map.Count > m_list.Count))) {
                dumpWriter.WriteLine(String.Format("{0}{1} ({2}):", offset, TargetCollectionKind, m_map.Count));
                foreach(T t in m_map.Values) {
                    ((IInlineDumpObject)t).Dump(dumpWriter, offset + "|\t");}}
            else if((m_list != null) && (m_list.Count > 0)) {
                dumpWriter.WriteLine(String.Format("{0}{1} ({2}):", offset, TargetCollectionKind, m_list.Count));
                foreach(T t in m_list) {
                    if(t != null) {
                        ((IInlineDumpObject)t).Dump(dumpWriter, offset + "|\t");}}}}


        #region CollectionDescription

        public override int CacheCount {
            get {
                if(!OrderDefined) {
                    return m_map.Count;}
                // Counts positional slots, including ones still null, whenever the list exists and
                // is non-empty.
                return m_list.Count;}}

        public override bool OrderDefined {
            get {
                return (m_list != null) && (m_list.Count != 0);}}

        /// <summary>
        /// Without a defined order, the index walks the map's enumeration order, which is not
        /// guaranteed to be stable across changes.
        /// </summary>
        public override IInlineDumpObject CacheItem(int index) {
            if(OrderDefined) {
                return (IInlineDumpObject)m_list[index];}
            int i = 0;
            foreach(T t in m_map.Values) {
                if(i == index) {
                    return (IInlineDumpObject)t;}
                i++;}
            throw new IndexOutOfRangeException("index");}

        #endregion

        /// <summary>
        /// Linear scan that creates the wrapper at every position visited until the key matches.
        /// </summary>
        public T GetValueByKey(int key) {
            for(int i = 0; i < Count; i++) {
                T t = this[i];
                if(((InternalObject)t).InternalId == key) {
                    return t;}}
            return null;}

        #region INotifyCollection

        /// <summary>
        /// Change notifications are not offered by this collection; subscribing throws.
        /// </summary>
        event NotifyCollectionHandler<ARRAY> INotifyCollection<ARRAY>.OnAdd {
            add { 
                throw new NotSupportedException();}
            remove {
                throw new NotSupportedException();}}

        event NotifyCollectionHandler<ARRAY> INotifyCollection<ARRAY>.OnDelete {
            add { 
                throw new NotSupportedException();}
            remove {
                throw new NotSupportedException();}}

        #endregion
    }

    #region CubeDimensionSharedDirectAliasGroupAliases<TDim>

    /// <summary>
    /// CubeDimensionSharedDirectAliasGroupAliases
    /// </summary>
    internal abstract class CubeDimensionSharedDirectAliasGroupAliases<D>
        : ResettableSharedDirectMetaCollection2<Api.CubeAlias, Api.Alias, DatabaseDimensionAliasGroupAliases, Api.CubeAliasesArray>
        , Api.CubeAliases
            where D : ResettableObject, Api.CubeDimension, ICubeMembersSource {

        /// <summary>
        /// the aliased dimension
        /// </summary>
        protected D m_Dimension;

        /// <summary>
        /// constructor
        /// </summary>
        internal CubeDimensionSharedDirectAliasGroupAliases(D dimension, Api.Aliases ref_aliases)
            : base((DatabaseDimensionAliasGroupAliases)ref_aliases, new Id2(MemberId)) {
            m_Dimension = dimension;}

        /// <summary>
        /// Looks up by the second key, which here is the member Id; returns null rather than
        /// throwing when no alias exists.
        /// </summary>
        public Api.CubeAlias MemberToAlias(string strMemberId) {
            Api.CubeAlias ca;
            if(TryGetValue2(strMemberId, out ca)) {
                return ca;}
            return null;}

        public Api.CubeMember AliasToMember(string strAlias) {
            Api.CubeAlias ca;
            if(TryGetValue(strAlias, out ca)) {
                return ca.Member;}
            return null;}


        public Api.CubeAlias NewItem(Api.Alias aliasName) {
            return new CubeSharedDirectAlias(m_Dimension, aliasName);}
        
        #region Aliases

        Api.Member Api.Aliases.AliasToMember(string strAlias) {
            return AliasToMember(strAlias);}

        Api.Alias Api.Aliases.MemberToAlias(string strMemberId) {
            return MemberToAlias(strMemberId);}

        Api.Alias IMetaCollection<Api.Alias>.this[int index] {
            get {
                return this[index];}}

        Api.Alias IMetaCollection<Api.Alias>.this[string id] {
            get {
                return this[id];}}

        Api.Alias IMetaCollection<Api.Alias>.ItemEx(string id, out int index) {
            return ItemEx(id, out index);}

        int IMetaCollection<Api.Alias>.IndexOf(Api.Alias a) {
            return IndexOf(a.Id);}

        bool IMetaCollection<Api.Alias>.Contains(Api.Alias a) {
            return Contains(a.Id);}

        IList<Api.Alias> IMetaCollection<Api.Alias>.List {
            get {
                LoadObjectList();
                List<Api.Alias> l = new List<Api.Alias>(m_list.Count);
                foreach(Api.CubeAlias ca in m_list) {
                    l.Add(ca);}
                return l;}}

        void IMetaCollection<Api.Alias>.CopyTo(IList<Api.Alias> dst) {
            LoadObjectList();
            dst.Clear();
            foreach(Api.CubeAlias ca in m_list) {
                dst.Add(ca);}}

        bool IMetaCollection<Api.Alias>.TryGetValue(string id, out Api.Alias a) {
            Api.CubeAlias ca;
            if(TryGetValue(id, out ca)) {
                a = ca;
                return true;}
            a = null;
            return false;}

        IEnumerator<Api.Alias> IEnumerable<Api.Alias>.GetEnumerator() {
            return new ProxyEnumerator<Api.Alias, Api.CubeAlias>(this.GetEnumerator());}

        Api.Alias Api.Aliases.NewItem(Api.Member member, string aliasName) {
            // The alias is built by the referenced collection and wrapped for this cube dimension.
            return NewItem(m_source.NewItem(member, aliasName));}

        public void Add(Api.Alias item) {
            ((IEditableMetaCollection<Api.CubeAlias>)this).Add((Api.CubeAlias)item);}

        IList<Api.Alias> IMetaCollection<Api.Alias>.GetValues(IList<string> ids) {
            IList<Api.CubeAlias> values = GetValues(ids);
            List<Api.Alias> l = new List<Api.Alias>(values.Count);
            foreach(Api.CubeAlias ca in values) {
                l.Add(ca);}
            return l;}
        #endregion

        protected override Api.CubeAlias CreateObject(Api.Alias a) {
            return new CubeSharedDirectAlias(m_Dimension, a);}

        #region CollectionDescription

        public override string ContainingElementKind {
            get {
                return Localization.ALIAS;}}

        public override string TargetCollectionKind {
            get {
                return Localization.CUBE_ALIASES;}}
        #endregion

        #region IEditableMetaCollection

        /// <summary>
        /// An item without an Id is first created on the server, then its Id is taken from the
        /// entry found by Name after the server call.
        /// </summary>
        public override void Add(Api.CubeAlias item) {
            if(String.IsNullOrEmpty(item.Id)) {
                try {
                    ((selroToConnection)Dimension.Connection).Proxy.AddItem(item);}
                catch {
                    throw;}
                ((ResettableObject)item).Id = this[item.Name].Id;
                if(String.IsNullOrEmpty(item.Id)) {
                    // Fails with exAddItemFailed if the server round trip still yields no Id.
                    throw new garroRenException("exAddItemFailed", null, item.Name);}}
            base.Add(item);}

        #endregion

        #region Helper Functions

        /// <summary>
        /// Second key for this collection: an alias is keyed by the Id of the member it stands for.
        /// </summary>
        protected static string MemberId(Api.CubeAlias a) { return a.Member.Id; }

        #endregion

        #region Properties

        /// <summary>
        /// returns the aliased dimension
        /// </summary>
        public D Dimension {
            get {
                return m_Dimension;}}
        #endregion

        #region INotifyCollection

        event NotifyCollectionHandler<Api.AliasesArray> INotifyCollection<Api.AliasesArray>.OnAdd {
            add { 
                throw new NotSupportedException();}
            remove {
                throw new NotSupportedException();}}

        event NotifyCollectionHandler<Api.AliasesArray> INotifyCollection<Api.AliasesArray>.OnDelete {
            add { 
                throw new NotSupportedException();}
            remove {
                throw new NotSupportedException();}}

        #endregion

    }

    #endregion

    #region CubeSharedDirectAliasDegroupAliases

    /// <summary>
    /// CubeSharedDirectAliasGroupAliases
    /// </summary>
    internal class CubeDimensionSharedDirectAliasGroupAliases
        : CubeDimensionSharedDirectAliasGroupAliases<CubeDimensionSharedDirect> {
        
        /// <summary>
        /// Constructor
        /// </summary>
        internal CubeDimensionSharedDirectAliasGroupAliases(
            CubeDimensionSharedDirectAliasGroup ag)
            : base(ag.Dimension, ag.ReferencedAliasGroup.Aliases) {}
    }
    #endregion

}
