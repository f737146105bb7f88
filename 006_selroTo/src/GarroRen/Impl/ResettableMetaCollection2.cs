/*
 * Generic, lazily loaded collection of meta objects with two lookup keys. m_map is keyed by the
 * item id and m_map2 by a second key from the Id2 delegate; both point to shared Tag entries that
 * also hold the item's position in m_list. The list stays null until a call that needs items runs
 * LoadObjectList, which gets metadata from the subclass through LoadObjectsMeta and turns each
 * entry into an object with CreateObject. Reset drops both maps and the list so the next access
 * reloads. Add and RemoveAt keep the list, both maps and the stored positions in step.
 */
using System;
using System.Collections.Generic;
using selroTo.Api;
using selroTo.ProxyObjects;

namespace selroTo.GarroRen.Impl
{
    internal abstract class ResettableMetaCollection2<T, M, ARRAY> : ResettableCollection, IResettableMetaCollection2<T>, IKeyCollection<T>, IDumpCollection, INotifyCollection<ARRAY>
        where T : class, Meta
        where M : Identity
        where ARRAY : MetaArray
    {
        protected abstract ICollection<M> LoadObjectsMeta();

        protected abstract T CreateObject(M m);

        /// <summary>
        /// Both maps share one Tag per item, so changing idx once updates both lookups; an idx of
        /// -1 means the item has no list position.
        /// </summary>
        protected class Tag
        {
            public readonly T obj;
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

        public delegate string Id2(T t);

        /// <summary>
        /// Computes the second key (for example, the member id of an alias) so that m_map2 can find
        /// items by something other than their id.
        /// </summary>
        protected Id2 m_id2;

        protected Dictionary<string, Tag> m_map;

        protected Dictionary<string, Tag> m_map2;

        protected List<T> m_list;

        internal ResettableMetaCollection2(Connection connection, Id2 id2) : base(connection)
        {
            m_id2 = id2;
            m_map = new Dictionary<string, Tag>(Comparer.Instance);
            m_map2 = new Dictionary<string, Tag>(Comparer.Instance);
            // A null list means the cache is empty, and EmptyCache tests exactly this.
            m_list = null;
        }

        #region IResettable Members

        public override void Reset()
        {
            // The maps must be cleared as well as the list nulled: LoadObjectList adds to the
            // maps, and leftover keys would make those adds throw on the next load.
            m_map.Clear();
            m_map2.Clear();
            m_list = null;
        }

        #endregion

        #region IEnumerable members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Loads on first use so the list exists before it is enumerated.
            LoadObjectList();
            return m_list.GetEnumerator();
        }

        public IEnumerator<T> GetEnumerator()
        {
            LoadObjectList();
            return m_list.GetEnumerator();
        }

        #endregion

        #region IMetaCollection Members

        public int Count
        {
            get { LoadObjectList(); return m_list.Count;  }
        }

        public T this[int index]
        {
            get { LoadObjectList(); return m_list[index]; }
        }

        /// <summary>
        /// Keeps the result aligned with the ids: a missing id yields null at its place, so ids [a,
        /// x, b] with x unknown give [A, null, B].
        /// </summary>
        public IList<T> GetValues(IList<string> ids)
        {
            List<T> ret = new List<T>();
            T t;
            foreach (string id in ids)
            {
                if (TryGetValue(id, out t))
                    ret.Add(t);
                else
                    ret.Add(null);
            }
            return ret;
        }

        /// <summary>
        /// Checks the map first and, on a miss, loads only if the cache is empty. If that load ran,
        /// the id must now be present or the dictionary indexer throws KeyNotFoundException;
        /// otherwise the descriptive KeyNotFoundException is raised.
        /// </summary>
        protected T ItemFromId(Dictionary<string, Tag> map, string id)
        {
            Tag tag;
            if (map.TryGetValue(id, out tag))
                return tag.obj;
            if (LoadObjectList())
            {
                tag = map[id];
                return tag.obj;
            }
            ThrowKeyNotFoundException(id);
            // Not reached, because the call above always throws; it lets every path of the method
            // end in a return or a throw.
            throw new KeyNotFoundException();
        }

        public T this[string id]
        {
            get { return ItemFromId(m_map, id); }
        }

        public T Item2(string id)
        {
            return ItemFromId(m_map2, id);
        }

        /// <summary>
        /// Returns a copy, so changes to the returned list do not alter the cache.
        /// </summary>
        public IList<T> List
        {
            get { LoadObjectList(); return new List<T>(m_list); }
        }

        /// <summary>
        /// Unlike ItemFromId, a miss after loading returns false instead of throwing, and a cache
        /// that is already loaded is not reloaded.
        /// </summary>
        protected bool TryGetValue(Dictionary<string, Tag> map, string id, out T t)
        {
            Tag tag;
            if (map.TryGetValue(id, out tag))
            {
                t = tag.obj;
                return true;
            }
            else if (LoadObjectList() && map.TryGetValue(id, out tag))
            {
                t = tag.obj;
                return true;
            }
            t = null;
            return false;
        }

        public bool TryGetValue(string id, out T t)
        {
            return TryGetValue(m_map, id, out t);
        }

        public bool TryGetValue2(string id, out T t)
        {
            return TryGetValue(m_map2, id, out t);
        }

        /// <summary>
        /// Throws KeyNotFoundException straight from the dictionary when id is missing; idx
        /// receives the item's position in m_list.
        /// </summary>
        protected T ItemEx(Dictionary<string, Tag> map, string id, out Int32 idx)
        {
            LoadObjectList();
            Tag tag = map[id];
            idx = tag.idx;
            return tag.obj;
        }
        
        public T ItemEx(string id, out Int32 idx)
        {
            return ItemEx(m_map, id, out idx);
        }

        public T ItemEx2(string id, out Int32 idx)
        {
            return ItemEx(m_map2, id, out idx);
        }

        /// <summary>
        /// Looks only at what is already cached and does not trigger a load, so it returns false
        /// for items not loaded yet.
        /// </summary>
        protected bool TryGetCachedValue(Dictionary<string, Tag> map, string id, out T t)
        {
            Tag tag;
            if (map.TryGetValue(id, out tag))
            {
                t = tag.obj;
                return true;
            }
            t = null;
            return false;
        }

        public bool TryGetCachedValue(string id, out T t)
        {
            return TryGetCachedValue(m_map, id, out t);
        }

        public bool TryGetCachedValue2(string id, out T t)
        {
            return TryGetCachedValue(m_map2, id, out t);
        }

        protected int IndexOf(Dictionary<string, Tag> map, string id)
        {
            LoadObjectList();
            Tag tag;
            if (map.TryGetValue(id, out tag))
                return tag.idx;
            return -1;
        }

        public int IndexOf(string id)
        {
            return IndexOf(m_map, id);
        }

        public int IndexOf2(string id)
        {
            return IndexOf(m_map2, id);
        }

        /// <summary>
        /// Matches both the key and the object, so a different object under the same key gives -1;
        /// equality is whatever T.Equals defines.
        /// </summary>
        protected int IndexOf(Dictionary<string, Tag> map, string id, object t)
        {
            LoadObjectList();
            Tag tag;
            if (map.TryGetValue(id, out tag))
            {
                if (tag.obj.Equals(t))
                    return tag.idx;
            }
            return -1;
        }

        public int IndexOf(T t)
        {
            return IndexOf(m_map, t.Id, t);
        }

        public int IndexOf2(T t)
        {
            return IndexOf(m_map2, m_id2(t), t);
        }

        public bool Contains(string id)
        {
            return IndexOf(id) != -1;
        }

        public bool Contains2(string id)
        {
            return IndexOf2(id) != -1;
        }

        public bool Contains(T t)
        {
            return IndexOf(t) != -1;
        }

        public bool Contains2(T t)
        {
            return IndexOf(t) != -1;
        }

        /// <summary>
        /// Replaces the contents of dst with the cached items, in list order.
        /// </summary>
        public void CopyTo(IList<T> dst)
        {
            LoadObjectList();
            dst.Clear();
            foreach (T t in m_list)
            {
                dst.Add(t);
            }
            return;
        }
        #endregion

        #region ResettableMetaCollection Members

        /// <summary>
        /// Throws if oldId is not in m_map or newId is already there. m_map2 is re-keyed with the
        /// same ids as m_map only where the item's second key is its id.
        /// </summary>
        public void ChangeIdentity(string oldId, string newId)
        {
            Tag tag = m_map[oldId];
            m_map.Remove(oldId);
            m_map.Add(newId, tag);
            Tag tag2;
            // tag2 == tag compares references, so m_map2 is re-keyed only when its entry under
            // oldId is this same item's Tag, not another item whose second key happens to equal
            // oldId.
            if (m_map2.TryGetValue(oldId, out tag2) && tag2 == tag)
            {
                m_map2.Remove(oldId);
                m_map2.Add(newId, tag);
            }
        }

        /// <summary>
        /// Builds the list and both maps with positions 0, 1, 2 and so on; the maps must start
        /// empty, as Reset leaves them, because Dictionary.Add throws on a duplicate key.
        /// </summary>
        public void LoadObjectList(ICollection<M> m)
        {
            m_list = new List<T>(m.Count);
            int index = 0;
            foreach (M mm in m)
            {
                T t = CreateObject(mm);
                Tag tag = new Tag(t, index);
                m_map.Add(t.Id, tag);
                // If the second key clashes, the id entry just added for this item is removed so
                // that the item is in neither map, and the exception is thrown again.
                try
                {
                    m_map2.Add(m_id2(tag.obj), tag);
                }
                catch (System.Exception ex)
                {
                    m_map.Remove(t.Id);
                    throw ex;
                }
                m_list.Add(tag.obj);
                index++;
            }
        }
        #endregion

        /// <summary>
        /// Returns true only when it actually loaded; callers use this to decide whether a second
        /// lookup can find anything new.
        /// </summary>
        protected bool LoadObjectList()
        {
            if (EmptyCache)
            {
                LoadObjectList(LoadObjectsMeta());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called after the item at threshold has been removed, when every later item has moved up
        /// one place: removing position 2 turns positions 3 and 4 into 2 and 3. Only m_map is
        /// walked, but m_map2 shares the same Tag objects, so its positions change too.
        /// </summary>
        protected void DecreaseMapIndexes(int threshold)
        {
            foreach (Tag tag in m_map.Values)
            {
                if (tag.idx >= threshold)
                    tag.idx--;
            }
        }

        public override bool EmptyCache
        {
            get { return m_list == null; }
        }
        #region IEditableMetaCollection2 Members

        public virtual void Add(T item)
        {
            // m_list must already be loaded, since a null list throws here; the new item takes the
            // last position, Count - 1.
            m_list.Add(item);
            Tag tag = new Tag(item, m_list.Count - 1);
            m_map.Add(item.Id, tag);
            m_map2.Add(m_id2(tag.obj), tag);
        }

        public void Clear()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Dispatches on the runtime type: a Meta is removed by its id, a string by id and an int
        /// by position; anything else is ignored.
        /// </summary>
        public void Remove(object identity)
        {
            if (identity is Meta)
            {
                RemoveAt(((Meta)identity).Id);
            }
            else if (identity is string)
            {
                RemoveAt((string)identity);
            }
            else if (identity is int)
            {
                RemoveAt(Convert.ToInt32(identity));
            }
        }

        public virtual void RemoveAt(int nIndex)
        {
            // Requires a loaded list; an out-of-range nIndex throws ArgumentOutOfRangeException
            // from the list before any map is touched.
            T t = m_list[nIndex];
            m_map.Remove(t.Id);
            m_map2.Remove(m_id2(t));
            m_list.RemoveAt(nIndex);
            DecreaseMapIndexes(nIndex);
        }

        /// <summary>
        /// Unknown ids are ignored, and TryGetValue may load the cache first.
        /// </summary>
        public virtual void RemoveAt(string id)
        {
            T t;
            if (TryGetValue(id, out t))
            {
                Int32 idx = m_map[t.Id].idx;
                m_map.Remove(t.Id);
                m_map2.Remove(m_id2(t));
                // An idx of -1 marks an item that is in the maps but has no list position, so only
                // the maps are updated.
                if (idx != -1)
                {
                    m_list.RemoveAt(idx);
                    DecreaseMapIndexes(idx);
                }
            }
        }
        #endregion

        public override void Dump(IDumpWriter dumpWriter, string offset)
        {
            // When there is no list, or the maps hold more items than the list, items are dumped
            // from m_map in dictionary order; otherwise they come from the list in list order.
            // Each item is indented by "|\t" under a header that gives the kind and the count.
            if (m_map != null && m_map.Count > 0 && (m_list == null || m_map.Count > m_list.Count))
            {
                dumpWriter.WriteLine(string.Format("{0}{1} ({2}):", offset, TargetCollectionKind, m_map.Count));
                foreach (Tag t in m_map.Values)
                {
                    ((IInlineDumpObject)t.obj).Dump(dumpWriter, offset + "|\t");
                }
            }
            else if (m_list != null && m_list.Count > 0)
            {
                dumpWriter.WriteLine(string.Format("{0}{1} ({2}):", offset, TargetCollectionKind, m_list.Count));
                foreach (T t in m_list)
                {
                    ((IInlineDumpObject)t).Dump(dumpWriter, offset + "|\t");
                }
            }
        }

        public override int CacheCount
        {
            get {
                // A non-empty list gives its length, otherwise the map count is used; a null list
                // and an empty map give 0 without loading.
                return OrderDefined ? m_list.Count : m_map.Count;
            }
        }

        public override bool OrderDefined
        {
            get { return m_list != null && m_list.Count != 0; }
        }

        public override IInlineDumpObject CacheItem(int index)
        {
            // Without a list order, items are counted off in m_map enumeration order until index
            // is reached; an index past the end throws IndexOutOfRangeException.
            if (OrderDefined)
                return (IInlineDumpObject)m_list[index];

            int i = 0;
            foreach (Tag tag in m_map.Values)
            {
                if (i == index)
                    return (IInlineDumpObject)tag.obj;
                i++;
            }
            throw new System.IndexOutOfRangeException("index");
        }

        /// <summary>
        /// Linear search by internal id through the indexer, so the cache is loaded first; returns
        /// null when nothing matches, and every item checked must implement InternalObject or the
        /// cast throws.
        /// </summary>
        public T GetValueByKey(int key)
        {
            for (int i = 0; i < Count; i++)
            {
                T t = this[i];
                if (((InternalObject)t).InternalId == key)
                    return t;
            }
            return null;
        }

        #region INotifyCollection<ARRAY> Members

        /// <summary>
        /// Subscribing to or unsubscribing from these typed events throws NotSupportedException.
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
}
