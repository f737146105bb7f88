/*
 * Caches a server-side list of metadata objects by id and by position, loading it on first use and
 * again after Reset. A derived class supplies LoadObjectsMeta, which fetches the records, and
 * CreateObject, which turns one record into a cached object. Lookups, counts and enumeration call
 * LoadObjectList, which fetches only while the list is null. Each object sits in a Tag with its
 * list index and an up-to-date flag: Reset marks tags stale, and a reload keeps a stale object
 * whose LastUpdated matches the fresh record. DatabaseCubes applies this to cubes and deletes on
 * the server before dropping the local entry.
 */
using System;
using System.Collections.Generic;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
    internal abstract class UpdatableResettableMetaCollection<T, M, ARRAY>
        : ResettableCollection, IResettableMetaCollection<T>, IIdentityChanger, IKeyCollection<T>, INotifyCollection<ARRAY>
        where T : class, Meta
        where M : Identity
        where ARRAY : MetaArray
    {
        /// <summary>
        /// Id to Tag map using Comparer.Instance for keys; after Reset it still holds the stale
        /// tags until the next load replaces it.
        /// </summary>
        protected Dictionary<string, Tag> m_map;
        /// <summary>
        /// Objects in server order; null means nothing is loaded, which is what EmptyCache tests.
        /// </summary>
        protected List<T> m_list;

        internal UpdatableResettableMetaCollection(Api.Connection connection)
            : base(connection)
        {
            m_map = new Dictionary<string, Tag>(Comparer.Instance);
            m_list = null;
        }

        protected abstract System.Collections.Generic.ICollection<M> LoadObjectsMeta();
        protected abstract T CreateObject(M m);

        /// <summary>
        /// Looks only at tags that are up to date and never triggers a load, so after Reset it
        /// returns false for every id.
        /// </summary>
        public bool TryGetCachedValue(string id, out T t)
        {
            Tag tag;
            if (InternalTryGetValue(id, out tag))
            {
                t = tag.obj;
                return true;
            }
            else
            {
                t = null;
                return false;
            }
        }

        /// <summary>
        /// Keeps the tags so the next load can reuse unchanged objects; dropping the list forces
        /// that load on next access.
        /// </summary>
        public override void Reset()
        {
            foreach (Tag i in m_map.Values)
                i.Reset();

            m_list = null;
        }

        #region IEnumerable interface

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            LoadObjectList();
            return m_list.GetEnumerator();
        }

        public IEnumerator<T> GetEnumerator()
        {
            LoadObjectList();
            return m_list.GetEnumerator();
        }

        #endregion

        #region IMetaCollection interface

        public int Count
        {
            get { LoadObjectList(); return m_list.Count; }
        }

        public T this[int index]
        {
            get { LoadObjectList(); return m_list[index]; }
        }

        public T this[string id]
        {
            get
            {
                // Tries the cache first. Only a missing or stale id leads to a load and a second
                // lookup; an id still absent raises through ThrowKeyNotFoundException.
                Tag tag = null;

                if (InternalTryGetValue(id, out tag))
                    return tag.obj;

                LoadObjectList();
                if (!InternalTryGetValue(id, out tag))
                    ThrowKeyNotFoundException(id);

                return tag.obj;
            }
        }

        /// <summary>
        /// Keeps positions aligned with ids: an id that is not found yields a null entry, so for
        /// ids A, X, B with X unknown the result is A, null, B.
        /// </summary>
        public IList<T> GetValues(IList<string> ids)
        {
            List<T> returnValue = new List<T>();
            T tempValue;

            foreach(string id in ids)
            {
                if(TryGetValue(id, out tempValue))
                {
                    returnValue.Add(tempValue);
                }
                else
                {
                    returnValue.Add(default(T));
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns a copy, so changing it leaves the collection untouched.
        /// </summary>
        public IList<T> List
        { get { LoadObjectList(); return new List<T>(m_list); } }

        /// <summary>
        /// Works like the string indexer but reports a miss as false with null instead of throwing.
        /// </summary>
        public bool TryGetValue(string id, out T t)
        {
            Tag tag;
            if (InternalTryGetValue(id, out tag))
            {
                t = tag.obj;
                return true;
            }
            else
            {
                LoadObjectList();

                if (InternalTryGetValue(id, out tag))
                    t = tag.obj;
                else
                    t = null;

                return t != null;
            }
        }

        public T ItemEx(string id, out int idx)
        {
            LoadObjectList();
            // Reads the map directly after loading, so an unknown id throws KeyNotFoundException
            // from the dictionary.
            Tag tag = m_map[id];
            idx = tag.idx;
            return tag.obj;
        }

        public int IndexOf(string id)
        {
            LoadObjectList();
            Tag tag;
            if (InternalTryGetValue(id, out tag))
                return tag.idx;

            return -1;
        }

        /// <summary>
        /// Finds the tag by the object's Id and then requires Equals to hold, so a different object
        /// that shares the id gives -1.
        /// </summary>
        public int IndexOf(T t)
        {
            LoadObjectList();
            Tag tag;
            if (InternalTryGetValue(t.Id, out tag))
            {
                T a = tag.obj;
                if (a.Equals(t))
                    return tag.idx;
            }

            return -1;
        }

        public bool Contains(string id)
        { return IndexOf(id) != -1; }

        public bool Contains(T t)
        { return IndexOf(t) != -1; }

        public void CopyTo(IList<T> dst)
        {
            LoadObjectList();

            dst.Clear();
            foreach (T t in m_list)
                dst.Add(t);
        }
        #endregion

        public void ChangeIdentity(string oldId, string newId)
        {
            // Moves the tag to the new key with its index unchanged; an unknown old id throws
            // KeyNotFoundException.
            Tag tag = m_map[oldId];
            m_map.Remove(oldId);
            m_map.Add(newId, tag);
        }

        /// <summary>
        /// A stale tag counts as not found, which sends callers on to a reload.
        /// </summary>
        protected bool InternalTryGetValue(string id, out Tag tag)
        {
            if (m_map.TryGetValue(id, out tag))
            {
                if (tag.IsUpToDate())
                    return true;
            }

            return false;
        }

        public void LoadObjectList(System.Collections.Generic.ICollection<M> m)
        {
            // Rebuilds list and map from the fetched records, keeping the old map aside for reuse;
            // only fetched ids enter the new map.
            m_list = new List<T>(m.Count);
            Dictionary<string, Tag> newMap = m_map;

            m_map = new Dictionary<string, Tag>(Comparer.Instance);

            Tag tag;
            int i = 0;
            foreach (M k in m)
            {
                // An old tag is reused at its new index when it is up to date or its object's
                // LastUpdated equals the record's; otherwise CreateObject makes a new object.
                // Example: stale tags A and B, records B unchanged and C: B is kept at index 0, C
                // is created at index 1, A is dropped.
                if (newMap.TryGetValue(k.Id, out tag)
                    && (tag.IsUpToDate()
                        || tag.LastUpdated == k.LastUpdated))
                {
                    tag.idx = i;
                    tag.UpToDate();
                }
                else
                    tag = new Tag(CreateObject(k), i);

                m_map.Add(k.Id, tag);
                m_list.Add(tag.obj);
                i++;
            }
        }

        public void LoadObjectList()
        {
            // Fetches only while no list is cached, so repeated calls between Resets cost nothing.
            if (EmptyCache)
                LoadObjectList(LoadObjectsMeta());
        }

        /// <summary>
        /// Shifts every index at or above the removed position down by one: removing index 1 from
        /// A, B, C moves C from 2 to 1.
        /// </summary>
        protected void DecreaseMapIndexes(int threshold)
        {
            foreach (Tag t in m_map.Values)
            {
                if (t.idx >= threshold)
                    --t.idx;
            }
        }

        #region Editable interface

        public override bool EmptyCache
        { get { return m_list == null; } }

        public virtual void Add(T item)
        {
            // Loads first so the new item is appended after the server's objects at the last list
            // position; a duplicate Id makes the map Add throw.
            LoadObjectList();
            m_list.Add(item);
            m_map.Add(item.Id, new Tag(item, m_list.Count - 1));
        }

        public void Clear() { throw new NotSupportedException(); }

        public void Insert(T item, int Index) { throw new NotSupportedException(); }

        public void Remove(object identity)
        {
            // Accepts a position, an id or a Meta object; any other type is ignored.
            if (identity is Int32)
                RemoveAt((int)identity);
            else if (identity is String)
                RemoveAt((string)identity);
            else if (identity is Meta)
                RemoveAt(((Meta)identity).Id);
        }

        public virtual void RemoveAt(int nIndex)
        {
            LoadObjectList();

            // The map entry is removed before the list entry because its key is read from the
            // list.
            m_map.Remove(m_list[nIndex].Id);
            m_list.RemoveAt(nIndex);
            DecreaseMapIndexes(nIndex);
        }

        public virtual void RemoveAt(string id)
        {
            LoadObjectList();

            Tag t;
            if (m_map.TryGetValue(id, out t))
            {
                m_map.Remove(id);

                // A tag with index -1 has no list slot, so only the map entry is removed.
                if (t.idx != -1)
                {
                    m_list.RemoveAt(t.idx);
                    DecreaseMapIndexes(t.idx);
                }
            }
        }

        #endregion Editable interface

        public override void Dump(Api.IDumpWriter dumpWriter, string offset)
        {
            // Dumps the map when it holds more entries than the list, as after Reset when the list
            // is null and only stale tags remain; otherwise it dumps the loaded list.
            if (m_map != null && m_map.Count > 0
                && (m_list == null || m_map.Count > m_list.Count))
            {
                dumpWriter.WriteLine(
                    String.Format("{0}{1} ({2}):", offset, TargetCollectionKind, m_map.Count));

                foreach (Tag t in m_map.Values)
                    ((IInlineDumpObject)t.obj).Dump(dumpWriter, offset + "|\t");
            }
            else if (m_list != null && m_list.Count > 0)
            {
                dumpWriter.WriteLine(
                    String.Format("{0}{1} ({2}):", offset, TargetCollectionKind, m_list.Count));

                foreach (IInlineDumpObject o in m_list)
                    o.Dump(dumpWriter, offset + "|\t");
            }
        }

        public override int CacheCount
        {
            get
            {
                // Counts the list when one is loaded and non-empty, else the map, which may hold
                // stale tags.
                return OrderDefined ? m_list.Count : m_map.Count;
            }
        }

        public override bool OrderDefined
        {
            get
            {
                return (m_list != null && m_list.Count != 0);
            }
        }

        public override IInlineDumpObject CacheItem(int index)
        {
            IInlineDumpObject dumpObject;
            if (OrderDefined)
                dumpObject = (IInlineDumpObject)m_list[index];
            else
            {
                // Without a loaded list the index counts through the map in its enumeration order,
                // and an index past the end throws IndexOutOfRangeException.
                int i = 0;

                foreach (Tag idm in m_map.Values)
                {
                    if (i == index)
                    {
                        dumpObject = (IInlineDumpObject)idm.obj;
                        return dumpObject;
                    }

                    i++;
                }

                throw new IndexOutOfRangeException("index");
            }

            return dumpObject;
        }

        public T GetValueByKey(int key)
        {
            // Walks the objects by position, loading if needed, and compares each InternalId with
            // the key, returning null when none matches; an item that is not an InternalObject
            // makes the cast throw.
            for (int i = 0; i < Count; i++)
            {
                T item = this[i];
                if (((InternalObject)(object)item).InternalId == key)
                    return item;
            }

            return default(T);
        }

        #region Tag class
        /// <summary>
        /// One cached object with its list index, -1 when it has no slot, and whether it is still
        /// valid since the last Reset.
        /// </summary>
        protected class Tag
        {
            public readonly T obj;
            public int idx;
            protected bool is_up_to_date;

            public Tag(T o)
            {
                obj = o;
                idx = -1;
                is_up_to_date = true;
            }

            public Tag(T o, int i)
            {
                obj = o;
                idx = i;
                is_up_to_date = true;
            }

            /// <summary>
            /// Marks the tag stale and unplaced; LoadObjectList restores both when the object is
            /// kept.
            /// </summary>
            public void Reset()
            {
                is_up_to_date = false;
                idx = -1;
            }

            public bool IsUpToDate()
            { return is_up_to_date; }

            public void UpToDate()
            { is_up_to_date = true; }

            /// <summary>
            /// Reads the object's own stamp, which LoadObjectList compares with a fresh record's.
            /// </summary>
            public DateTime LastUpdated
            {
                get
                {
                    T t = this.obj;
                    return t.LastUpdated;
                }
            }
        }
        #endregion

        #region INotifyCollection interface

        /// <summary>
        /// Handlers cannot be attached: adding or removing one throws NotSupportedException.
        /// </summary>
        event NotifyCollectionHandler<ARRAY> INotifyCollection<ARRAY>.OnAdd
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        event NotifyCollectionHandler<ARRAY> INotifyCollection<ARRAY>.OnDelete
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        #endregion
    }

    /// <summary>
    /// Cubes of one database; the DBCube records fetched from the server are used as the cached
    /// objects directly.
    /// </summary>
    internal class DatabaseCubes : UpdatableResettableMetaCollection<Cube, DBCube, CubesArray>, Cubes
    {
        protected DB m_Database;

        internal DatabaseCubes(DB db)
            : base(db.Connection)
        {
            m_Database = db;
        }

        public override string ContainingElementKind
        {
            get { return Localization.CUBE; }
        }

        public override string TargetCollectionKind
        {
            get { return Localization.CUBES; }
        }

        public void Remove(object identity, bool deleteAllSlices)
        {
            // Unlike the base Remove, an identity that is neither Meta nor string is converted to
            // an int index, and deleteAllSlices is passed on to the server.
            if (identity is Meta)
                RemoveAt(((Meta)identity).Id, deleteAllSlices);
            else if (identity is String)
                RemoveAt((string)identity, deleteAllSlices);
            else
                RemoveAt(Convert.ToInt32(identity), deleteAllSlices);
        }

        public override void RemoveAt(int nIndex)
        {
            // Removal by index or id defaults to deleting all slices.
            RemoveAt(nIndex, true);
        }

        public override void RemoveAt(string id)
        {
            RemoveAt(id, true);
        }

        public Cube NewItem(string name, Api.CubeType type)
        {
            return new DBCube(m_Database, name, type);
        }

        protected override System.Collections.Generic.ICollection<DBCube> LoadObjectsMeta()
        {
            // Passes an empty cube of this database as read creator so the proxy can build each
            // fetched cube.
            return ((selroToConnection)m_connection).Proxy.MetaObjects<DBCube>(DBCube.CreateReadCreator(this.m_Database));
        }

        protected override Cube CreateObject(DBCube m)
        {
            return m;
        }

        public override void Add(Cube item)
        {
            // Only a cube without an Id is sent to the server; an Id still empty after the Add
            // call is treated as failure and raises exAddItemFailed with the cube's name.
            if (String.IsNullOrEmpty(item.Id))
            {
                DBCube c = (DBCube)item;

                try
                {
                    ((selroToConnection)Connection).Proxy.Add<DBCube, DBCube>((DBCube)item, null);
                }
                catch
                {
                    throw;
                }

                if (String.IsNullOrEmpty(item.Id))
                    throw new garroRenException("exAddItemFailed", null, c.Name);
            }
        }

        public void RemoveAt(int nIndex, bool deleteAllSlices)
        {
            // Deletes on the server first and removes the local entry only afterwards, so a
            // throwing delete leaves the collection unchanged.
            Cube c = List[nIndex];
            ((selroToConnection)Connection).Proxy.Delete((DBCube)c, deleteAllSlices);

            base.RemoveAt(nIndex);
        }

        public void RemoveAt(string id, bool deleteAllSlices)
        {
            Cube c;
            // An unknown id does nothing; otherwise the server delete again comes before the local
            // removal.
            if (TryGetValue(id, out c))
            {
                ((selroToConnection)Connection).Proxy.Delete((DBCube)c, deleteAllSlices);
                base.RemoveAt(id);
            }
        }
    }
}
