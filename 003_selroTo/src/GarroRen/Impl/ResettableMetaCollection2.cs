using System;
using System.Collections.Generic;
using selroTo.ProxyObjects;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
    /// <summary>
    /// Lazy cache keyed twice: by Id and by a second key from m_id2. Both maps share the same Tag,
    /// and Tag.idx is the position in m_list.
    /// </summary>
    internal abstract class ResettableMetaCollection2<T, M, ARRAY> : ResettableCollection, IResettableMetaCollection2<T>, INotifyCollection<ARRAY>
        where T : class, Meta 
        where M : Identity 
        where ARRAY : MetaArray
    {
        public override bool EmptyCache
        {
            get
            {
                // A null list means not loaded; an empty list means loaded with no items.
                return m_list == null;
            }
        }

        public delegate string Id2(T t);
        protected Id2 m_id2;
        protected class Tag
        {
            public readonly T obj;
            public int idx;
            public Tag(T o)
            {
                obj = o; idx = -1;
            }
            public Tag(T o, int i)
            {
                obj = o; idx = i;
            }
        }
        protected Dictionary<String, Tag> m_map;
        protected Dictionary<String, Tag> m_map2;
        protected List<T> m_list;

        protected abstract System.Collections.Generic.ICollection<M> LoadObjectsMeta();
        
        protected abstract T CreateObject(M m);
        
        internal ResettableMetaCollection2(Connection connection, Id2 id2) : base(connection)
        {
            m_id2 = id2;
            m_map = new Dictionary<string, Tag>(Api.Comparer.Instance);
            m_map2 = new Dictionary<string, Tag>(Api.Comparer.Instance);
            m_list = null;
        }
        #region IResettable Members

        /// <summary>
        /// Drops both maps and the list so the next access loads from the server again.
        /// </summary>
        public override void Reset()
        {
            m_map.Clear();
            m_map2.Clear();
            m_list = null;
        }

        #endregion

        #region IEnumerable<T> Members

        public System.Collections.Generic.IEnumerator<T> GetEnumerator()
        {
            LoadObjectList();
            return m_list.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            LoadObjectList();
            return m_list.GetEnumerator();
        }
        #endregion

        #region IEditableMetaCollection<T> Members

        public void Clear()
        { throw new Exception("The method or operation is not implemented."); }

        public int Count
        {
            get { LoadObjectList(); return m_list.Count; }
        }
        public T this[int index]
        {
            get { LoadObjectList(); return m_list[index]; }
        }
        /// <summary>
        /// Result lines up with ids; unknown ids give null entries instead of throwing.
        /// </summary>
        public System.Collections.Generic.IList<T> GetValues(System.Collections.Generic.IList<string> ids)
        {
            List<T> lst = new List<T>();
            T t;
            foreach (string id in ids)
            {
                if (TryGetValue(id, out t))
                {
                    lst.Add(t);
                }
                else
                {
                    lst.Add(null);
                }
            }
            return lst;
        }
        /// <summary>
        /// A miss triggers one load if the cache is empty; a key still missing after that load
        /// throws KeyNotFoundException from the map indexer.
        /// </summary>
        protected T ItemFromId(Dictionary<string,Tag> map, String id)
        {
            Tag tag;
            if (map.TryGetValue(id, out tag))
            {
                return tag.obj;
            }
            if (LoadObjectList())
            { // retry
                tag = map[id];
                return tag.obj;
            }
            // Always throws with a localized message; the following throw only satisfies the
            // compiler.
            ThrowKeyNotFoundException(id);
            throw new System.Collections.Generic.KeyNotFoundException();
        }
        public T this[String id]
        {
            get
            {
                return ItemFromId(m_map, id);
            }
        }
        public T Item2(String id)
        {
            return ItemFromId(m_map2, id);
        }
        public System.Collections.Generic.IList<T> List
        {
            get { LoadObjectList(); return new List<T>(m_list); }
        }

        /// <summary>
        /// Accepts an item, an id string or a list index; any other type is ignored.
        /// </summary>
        public void Remove(object identity)
        {
            if (identity is Meta)
                RemoveAt(((Meta)identity).Id);
            else if (identity is string)
                RemoveAt((string)identity);
            else if (identity is int)
                RemoveAt(Convert.ToInt32(identity));
        }

        protected bool TryGetValue(Dictionary<string,Tag> map, String id, out T t)
        {
            Tag tag;
            if (map.TryGetValue(id,out tag))
            {
                t = tag.obj;
                return true;
            }
            if (LoadObjectList())
            {
                if (map.TryGetValue(id, out tag))
                {
                    t = tag.obj;
                    return true;
                }
            }
            t = null ;
            return false;
        }
        public bool TryGetValue(String id, out T t)
        {
            return TryGetValue(m_map, id, out t);
        }
        public bool TryGetValue2(String id, out T t)
        {
            return TryGetValue(m_map2, id, out t);
        }
        /// <summary>
        /// Loads if needed; an unknown id throws from the dictionary indexer.
        /// </summary>
        protected T ItemEx(Dictionary<string,Tag>map, String id, out int idx)
        {
            LoadObjectList();
            Tag tag = map[id];
            idx = tag.idx;
            return tag.obj;
        }
        public T ItemEx(String id, out int idx)
        {
            return ItemEx(m_map, id, out idx);
        }
        public T ItemEx2(String id, out int idx)
        {
            return ItemEx(m_map2, id, out idx);
        }
        /// <summary>
        /// Looks only at what is already cached and never loads.
        /// </summary>
        protected bool TryGetCachedValue(Dictionary<string,Tag> map, String id, out T t)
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
        public bool TryGetCachedValue(String id, out T t)
        {
            return TryGetCachedValue(m_map, id, out t);
        }
        public bool TryGetCachedValue2(String id, out T t)
        {
            return TryGetCachedValue(m_map2, id, out t);
        }
        protected int IndexOf(Dictionary<string,Tag> map, String id)
        {
            LoadObjectList();
            Tag tag;
            if (map.TryGetValue(id, out tag))
            {
                return tag.idx;
            }
            return -1;
        }
        public int IndexOf(String id)
        {
            return IndexOf(m_map, id);
        }
        public int IndexOf2(String id)
        {
            return IndexOf(m_map2, id);
        }
        /// <summary>
        /// Returns the index only when the cached object at that key equals t, otherwise -1.
        /// </summary>
        protected int IndexOf(Dictionary<string,Tag>map, String id, object t)
        {
            LoadObjectList();
            Tag tag;
            if (map.TryGetValue(id, out tag))
            {
                T tt = tag.obj;
                if (tt.Equals(t))
                {
                    return tag.idx;
                }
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

        public bool Contains(String id)
        {
            return IndexOf(id) != -1;
        }
        public bool Contains2(String id)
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
        /// Appends to the list and indexes under both keys; a duplicate key throws after the list
        /// append. The list must already be loaded.
        /// </summary>
        public virtual void Add(T item)
        {
            m_list.Add(item);
            Tag tag = new Tag(item, m_list.Count - 1);
            m_map.Add(item.Id, tag);
            m_map2.Add(m_id2(tag.obj), tag);
        }

        public virtual void RemoveAt(int nIndex)
        {
            T t = m_list[nIndex];
            m_map.Remove(t.Id);
            m_map2.Remove(m_id2(t));
            m_list.RemoveAt(nIndex);
            // Shifts stored indexes above the removed slot so they still match m_list.
            DecreaseMapIndexes(nIndex);
        }

        public virtual void RemoveAt(string id)
        {
            T value;
            if (!TryGetValue(id, out value))
                return;
            // The map entry is read before removal so the list slot can also be removed.
            int idx = m_map[value.Id].idx;
            m_map.Remove(value.Id);
            m_map2.Remove(m_id2(value));
            if(idx!=-1)
            {
                m_list.RemoveAt(idx);
                DecreaseMapIndexes(idx);
            }
        }

        public void CopyTo(System.Collections.Generic.IList<T> dst)
        {
            LoadObjectList();
            dst.Clear();
            foreach (T t in m_list)
            {
                dst.Add(t);
            }
        }
        #endregion
        //--------------------
        // identity changer
        //----------------
        public void ChangeIdentity(string oldId, string newId)
        {
            Tag tag = m_map[oldId];
            m_map.Remove(oldId);
            m_map.Add(newId, tag);
            Tag tag2;
            if (m_map2.TryGetValue(oldId, out tag2) && tag2 == tag)
            {
                m_map2.Remove(oldId);
                m_map2.Add(newId, tag);
            }
        }

        /// <summary>
        /// Fills the cache from server metadata in order, so the first item gets index 0. A
        /// duplicate second key removes that item's primary entry and rethrows.
        /// </summary>
        public void LoadObjectList(System.Collections.Generic.ICollection<M> m)
        {
            m_list = new List<T>(m.Count);
            int idx = 0;
            foreach (M ai in m)
            {
                T ca = CreateObject(ai);
                Tag tag = new Tag(ca, idx);
                m_map.Add(ca.Id, tag);
                try
                {
                    m_map2.Add(m_id2(tag.obj), tag);
                }
                catch (Exception e)
                {
                    m_map.Remove(ca.Id);
                    throw e;
                }
                m_list.Add(tag.obj);
                idx++;
            }
        }
        /// <summary>
        /// Returns true only when this call did the load, which tells callers a retry is
        /// worthwhile.
        /// </summary>
        protected bool LoadObjectList()
        {
            if(EmptyCache)
            {
                LoadObjectList(this.LoadObjectsMeta());
                return true;
            }
            return false;
        }
        /// <summary>
        /// Adjusts only Tags in m_map; m_map2 holds the same Tag objects, so both stay in step.
        /// </summary>
        protected void DecreaseMapIndexes(int threshold)
        {
            foreach (Tag x in m_map.Values)
            {
                if (x.idx >= threshold)
                    --x.idx;
            }
        }

        public override void Dump(IDumpWriter dumpWriter, string offset)
        {
            // Dumps from the map when it holds more than the list, such as before the list is
            // loaded.
            if (m_map != null && m_map.Count > 0 && (m_list == null || m_map.Count > m_list.Count))
            {
                dumpWriter.WriteLine(string.Format("{0}{1} ({2}):", offset, TargetCollectionKind, m_map.Count));
                foreach (Tag tag in m_map.Values)
                {
                    ((IInlineDumpObject)tag.obj).Dump(dumpWriter, offset + "|\t");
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
                // Falls back to the map count while the list is absent or empty.
                return (!OrderDefined) ? m_map.Count : m_list.Count; 
            }
        }

        public override bool OrderDefined
        {
            get { return m_list!=null && m_list.Count>0; }
        }

        /// <summary>
        /// Without a list, position follows the map's enumeration order.
        /// </summary>
        public override IInlineDumpObject CacheItem(int index)
        {
            if (OrderDefined)
            {
                return (IInlineDumpObject)m_list[index];
            }
            else
            {
                int i = 0;
                foreach (Tag tag in m_map.Values)
                {
                    if (i == index)
                    {
                        return (IInlineDumpObject)tag.obj;
                    }
                    i++;
                }
                throw new IndexOutOfRangeException("index");
            }
        }

        /// <summary>
        /// Linear scan by internal id; loads the list and returns null when no item matches.
        /// </summary>
        public T GetValueByKey(int key)
        {
            for (int i = 0; i < Count; i++)
            {
                T t = this[i];
                if (((InternalObject)t).InternalId == key)
                {
                    return t;
                }
            }
            return null;
        }

        event NotifyCollectionHandler<ARRAY> INotifyCollection<ARRAY>.OnAdd
        {
            add
            {
                throw new NotSupportedException();
            }
            remove
            {
                throw new NotSupportedException();
            }
        }

        event NotifyCollectionHandler<ARRAY> INotifyCollection<ARRAY>.OnDelete
        {
            add
            {
                throw new NotSupportedException();
            }
            remove
            {
                throw new NotSupportedException();
            }
        }
    }
}
