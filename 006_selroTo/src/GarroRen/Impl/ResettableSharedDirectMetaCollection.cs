/*
 * Wraps a source collection of M objects as a collection of T objects created on demand, loading
 * no data of its own: counts, positions and membership come from the source. m_list holds one slot
 * per source item, filled with nulls by InitiateObjectList and with wrappers as slots are read by
 * index, by ItemEx or all at once by LoadObjectList. m_map holds wrappers by Id, including those
 * made by id lookups that never touch m_list. Reset discards both caches but leaves the source
 * alone, and local add and remove calls change only these caches.
 */
using System.Collections.Generic;
using selroTo.Api;
using System;

namespace selroTo.GarroRen.Impl
{
	internal abstract class ResettableSharedDirectMetaCollection<T, M, S, ARRAY>
		: IResettableMetaCollection<T>, IKeyCollection<T>, IDumpCollection, INotifyCollection, INotifyCollection<ARRAY>
		where T : class, Meta
		where M : Meta
        where S: class, IMetaCollection<M>
		where ARRAY : MetaArray
	{
		#region fields
		/// <summary>
		/// The collection whose items are wrapped; the parameterless constructors leave it null.
		/// </summary>
		protected S m_source;
		protected Dictionary<string, T> m_map;
		protected List<T> m_list;
		/// <summary>
		/// Set once LoadObjectList has filled every slot; InitiateObjectList clears it when it
		/// builds a new slot list.
		/// </summary>
		protected bool m_cache_is_full;
		private bool allowDuplicated;
		#endregion fields

		public abstract string ContainingElementKind { get; }

		public abstract string TargetCollectionKind { get; }

		internal ResettableSharedDirectMetaCollection()
			: this(false)
		{ }

		internal ResettableSharedDirectMetaCollection(bool allowDuplicated)
		{
			this.allowDuplicated = allowDuplicated;
			m_source = null;
			m_list = null;
			m_map = new Dictionary<string, T>(Comparer.Instance);
		}

		internal ResettableSharedDirectMetaCollection(S source)
			: this(source, false)
		{ }

		internal ResettableSharedDirectMetaCollection(S source, bool allowDuplicated)
			: this(allowDuplicated)
        {
            m_source = source;
        }

		public virtual void Reset()
		{
			m_map.Clear();
			m_list = null;
		}

        #region IMetaCollection Members

        protected abstract T CreateObject(M m);

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            this.LoadObjectList();
            return m_list.GetEnumerator();
        }
        #endregion IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            this.LoadObjectList();
            return m_list.GetEnumerator();
        }

        #region IList<T> Members

        public virtual int Count
        {
            // Reports the source's count, so items added locally through Add are not counted.
            get { return m_source.Count; }
        }

        public T this[int index]
        {
            get
            {
                // Builds the null slots if needed; GetByIndex then creates the wrapper for this
                // one slot only.
                this.InitiateObjectList();
                return GetByIndex(index);
            }
        }

        public virtual T this[string id]
        {
            get
            {
                T retval;

                if (m_map.TryGetValue(id, out retval))
                    return retval;

                // The source indexer decides what happens for an unknown id. The new wrapper goes
                // into the map but not into its m_list slot, so a later index access creates a
                // separate wrapper for the same id and AddToMaps keeps the mapped one.
                M m = m_source[id];

                retval = CreateObject(m);

                AddToMaps(retval);

                return retval;
            }
        }

        /// <summary>
        /// Returns a list of meta objects. The order of the list matches the order of the requested IDs
		/// If the requested meta object is not found, default(T) will be returned and added to the list.
        /// </summary>
        public IList<T> GetValues(IList<string> ids)
        {
            List<T> items = new List<T>();
            T v;
            foreach (var id in ids)
            {
                if (this.TryGetValue(id, out v))
                {
			        items.Add(v);
                } else
                {
                    items.Add(default(T));
                }
            }
            return items;
        }

		public IList<T> List
		{
			get
			{
				this.LoadObjectList();
				return new List<T>(m_list);
			}
		}

        public virtual bool TryGetValue(string id, out T t)
		{
			if (m_map.TryGetValue(id, out t))
                return true;

            M m;
			// Asks the source, which may load its own data; a found item is wrapped and mapped as
			// in the string indexer.
			if (m_source.TryGetValue(id, out m))
            {
                t = CreateObject(m);
                AddToMaps(t);
                return true;
            }

            t = default(T);
            return false;
        }

        /// <summary>
        /// Try to find a requested object. If the object is found, it will be returned otherwise null.
        /// Meta objects will not be loaded but will be only be returned if it was loaded in the past.
        /// </summary>
        public virtual bool TryGetCachedValue(string id, out T t)
        {
            if (m_map.TryGetValue(id, out t))
                return true;

            M m;
            // The source must implement ICacheValue<M> or the cast throws.
            if (((ICacheValue<M>)m_source).TryGetCachedValue(id, out m))
            {
                t = CreateObject(m);
                AddToMaps(t);
                return true;
            }

            t = default(T);
            return false;
        }

		/// <summary>
		/// Builds the slot list first if no index access or enumeration has built it yet.
		/// </summary>
		public virtual T ItemEx(string id, out int idx)
		{
			// The source supplies both the item and its position; the slot at that position is
			// filled here if still empty.
			M m = m_source.ItemEx(id, out idx);
			this.InitiateObjectList();
			T retval = m_list[idx];

            if (retval == null)
			{
				retval = CreateObject(m);

				#region update cache

				m_list[idx] = retval;

                AddToMaps(retval);

				#endregion update cache
			
			}

			return retval;
		}

        public virtual int IndexOf(string id)
        {
            // Position and membership come from the source alone, so locally added or removed
            // items do not change the answer.
            return m_source.IndexOf(id);
        }

        public int IndexOf(T t)
        {
            if (t == null)
                return -1;

            return this.IndexOf(t.Id);
        }

        public virtual bool Contains(string id)
        {
            return m_source.Contains(id);
        }

        public bool Contains(T t)
        {
            // A null argument throws when its Id is read.
            return Contains(t.Id);
        }

        public void CopyTo(IList<T> dst)
        {
            this.LoadObjectList();
            dst.Clear();
            foreach (T t in m_list)
                dst.Add(t);
        }

        public virtual void InitiateObjectList()
        {
            if (m_list != null)
                return;

            m_cache_is_full = false;
            // The slot count is fixed from the source's count at this moment.
            int count = m_source.Count;

            m_list = new List<T>(count);
            for (int i = 0; i < count; i++)
                m_list.Add(null);
        }

        public void LoadObjectList()
        {
            this.InitiateObjectList();
            // Skips the walk once every slot is filled; only Reset, which nulls m_list, makes it
            // run again.
            if(!m_cache_is_full)
            {
                int k = 0;
                int count = m_source.Count;
                while(k < count)
                {
                	T t = m_list[k];
                	// Only empty slots get a new wrapper, so wrappers already handed out keep
                	// their identity.
                	if(t == null)
                	{
                        t = CreateObject(m_source[k]);
                		m_list[k] = t;
                		AddToMaps(t);
                    }
            		k++;
            	}

                m_cache_is_full = true;
			}
		}
		#endregion IList<T> Members

		private T GetByIndex(int index)
		{
            T retval = m_list[index];

            if (retval == null)
			{
                retval = CreateObject(m_source[index]);

				#region update cache

				m_list[index] = retval;

                AddToMaps(retval);

				#endregion update cache
			
			}

			return retval;
		}
		private void AddToMaps(T obj)
		{
            // The first wrapper mapped for an Id wins; later ones are not stored.
            if (m_map.ContainsKey(obj.Id))
                return;

            m_map.Add(obj.Id, obj);
		}

        #region owner functions

		public virtual T Add(string name)
		{
            M m;
            // The name is used as the key for the source's TryGetValue; null is returned when the
            // source has no such entry.
            if (m_source.TryGetValue(name, out m))
			{
				T retval = CreateObject(m);
				this.Add(retval);
				return retval;
			}
			return null;
		}

        public virtual void Add(T item)
		{
            // The item is appended after the existing slots. Without allowDuplicated an Id already
            // mapped makes Dictionary.Add throw ArgumentException; with it the first mapped item
            // stays.
            this.InitiateObjectList();
            m_list.Add(item);
			if (allowDuplicated)
			{
				if (m_map.ContainsKey(item.Id))
				    return;
				m_map.Add(item.Id, item);
			}
			else
			{
				m_map.Add(item.Id, item);
			}
		}

		public void Clear()
		{
            // Fills every slot first; each RemoveAt(0) then drops the first wrapper from both list
            // and map.
            this.LoadObjectList();
            while (m_list.Count != 0)
				RemoveAt(0);
		}

		public void Remove(object identity)
		{
			if (identity is string)
			{
				RemoveAt((string)identity);
			}
			else if (identity is Meta)
			{
				RemoveAt(((Meta)identity).Id);
			}
			else
			{
				// Anything else is taken as a position; Convert.ToInt32 gives 0 for null and
				// throws for values it cannot convert.
				RemoveAt(Convert.ToInt32(identity));
			}
		}

        public virtual void RemoveAt(int nIndex)
        {
            // Reading the slot creates its wrapper if needed so its Id can be removed from the
            // map; the source is not changed.
            m_map.Remove(this[nIndex].Id);
			m_list.RemoveAt(nIndex);
		}

		public virtual void RemoveAt(string id)
		{
			// Only the map entry is dropped; the wrapper stays in its m_list slot.
			m_map.Remove(id);
		}

		public void ChangeIdentity(string oldId, string newId)
		{
            // Throws KeyNotFoundException when oldId is not mapped and ArgumentException when
            // newId already is.
            T tag = m_map[oldId];
			m_map.Remove(oldId);
            m_map.Add(newId, tag);
		}
		#endregion

        public void Dump(IDumpWriter dumpWriter, string offset)
        {
            if (this.m_map != null && this.m_map.Count > 0)
            {
                // The map can hold more wrappers than m_list has slots, for example after id
                // lookups made before any slot list was built; then the map is dumped. Empty slots
                // are skipped when the list is dumped.
                if (this.m_list == null || this.m_map.Count > this.m_list.Count)
                {
                    dumpWriter.WriteLine(string.Format("{0}{1} ({2}):", offset, TargetCollectionKind, this.m_map.Count));
                    foreach (T obj in m_map.Values)
                    {
                        ((IInlineDumpObject)obj).Dump(dumpWriter, offset + "|\t");
                    }
                    return;
                }
            }

            if (this.m_list != null && this.m_list.Count > 0)
            {
                dumpWriter.WriteLine(string.Format("{0}{1} ({2}):", offset, TargetCollectionKind, this.m_list.Count));
                foreach (T obj in m_list)
                {
                    if (obj != null)
                        ((IInlineDumpObject)obj).Dump(dumpWriter, offset + "|\t");
                }
            }
        }

        #region ICacheValue Members

        string IDumpCollection.Text
        {
            get
            {
                // The collection kind followed by CacheCount in parentheses.
                return string.Format("{0}({1})", TargetCollectionKind, CacheCount);
            }
        }

        public int CacheCount
        {
            get
            {
                // With no slot list or an empty one, count and items come from the map; otherwise
                // from m_list, whose empty slots count too and come back as null from CacheItem.
                if (!OrderDefined)
                    return m_map.Count;
                return m_list.Count;
            }
        }

        public bool OrderDefined
        {
            get
            {
                return (m_list != null && m_list.Count != 0);
            }
        }

        public IInlineDumpObject CacheItem(int index)
        {
            if (OrderDefined)
                return (IInlineDumpObject)m_list[index];

            int count = 0;
            foreach (var item in m_map.Values)
            {
                if (count == index)
                {
                    return (IInlineDumpObject)item;
                }
                count++;
            }
            throw new System.IndexOutOfRangeException("index");
        }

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

        event NotifyCollectionHandler INotifyCollection.OnAdd
        {
            // The non-generic notifications throw a plain Exception on subscribe, unlike the
            // NotSupportedException of the typed ones.
            add { throw new Exception("The method or operation is not implemented."); }
            remove { throw new Exception("The method or operation is not implemented."); }
        }

        event NotifyCollectionHandler INotifyCollection.OnDelete
        {
            add { throw new Exception("The method or operation is not implemented."); }
            remove { throw new Exception("The method or operation is not implemented."); }
        }

        #endregion

        public T GetValueByKey(int key)
        {
            // Count is the source's count, so each step may create a wrapper through the index
            // accessor; every wrapper must implement InternalObject or the cast throws.
            for (int i = 0; i < Count; i++)
            {
                T obj = this[i];
                InternalObject internalObject = (InternalObject)obj;
                if (internalObject.InternalId == key)
                    return obj;
            }

            return null;
        }

    }
}
