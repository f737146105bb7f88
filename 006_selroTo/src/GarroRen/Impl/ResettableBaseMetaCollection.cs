/*
 * Caches a lazily loaded, ordered list of meta objects together with an id map, for collections
 * whose items come from a derived class's LoadObjectsMeta. The first access that needs the list
 * calls LoadObjectList, which turns each loaded meta into a T through CreateObject and records its
 * positions in a Tag under the meta's Id. Reset drops both the list and the map so the next access
 * loads again. A Tag keeps the object and a list of its positions, so one Id can map to several
 * positions when allowDuplicated is set. Removals shift the stored positions down to keep map and
 * list aligned.
 */
using System.Collections.Generic;
using System.Collections;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	internal abstract class ResettableBaseMetaCollection<T, M, ARRAY>
		: ResettableCollection, IResettableMetaCollection<T>, INotifyCollection<ARRAY>, IIdentityChanger
		where T : class, Meta
		where M : Meta
		where ARRAY : MetaArray
	{
		/// <summary>
		/// Id to Tag, compared with Api.Comparer.Instance; entries survive a reload and are cleared
		/// only by Reset.
		/// </summary>
		protected Dictionary<string, Tag> m_map;
		/// <summary>
		/// Null means not loaded; EmptyCache tests exactly that.
		/// </summary>
		protected List<T> m_list;
		protected bool m_updatable;
		private bool allowDuplicated;

		internal ResettableBaseMetaCollection(Api.Connection connection)
			: this(connection, false)
		{
		}

		internal ResettableBaseMetaCollection(Api.Connection connection, bool allowDuplicated)
			: base(connection)
		{
			this.m_map = new Dictionary<string, Tag>(Api.Comparer.Instance);
			this.m_list = null;
			this.allowDuplicated = allowDuplicated;
		}

		public override void Reset()
		{
			this.m_map.Clear();
			this.m_list = null;
		}

		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			this.LoadObjectList();
			return this.m_list.GetEnumerator();
		}

		public IEnumerator<T> GetEnumerator()
		{
			this.LoadObjectList();
			return this.m_list.GetEnumerator();
		}

		public int Count
		{
			get
			{
				this.LoadObjectList();
				return this.m_list.Count;
			}
		}

		public T this[int index]
		{
			get
			{
				this.LoadObjectList();
				return this.m_list[index];
			}
		}

		protected abstract System.Collections.Generic.ICollection<M> LoadObjectsMeta();

		protected abstract T CreateObject(M m);

		public T this[string id]
		{
			get
			{
				Tag tag;
				if (this.m_map.TryGetValue(id, out tag))
					return tag.obj;

				// A map hit returns without loading; a miss loads only when the list is not loaded
				// yet, and then the map indexer throws KeyNotFoundException for an unknown id. On
				// an already loaded list a miss goes to ThrowKeyNotFoundException.
				if (this.LoadObjectList())
				{
					tag = this.m_map[id];
					return tag.obj;
				}

				ThrowKeyNotFoundException(id);
				throw new KeyNotFoundException();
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
                // Missing ids yield null placeholders, so the result has one entry per requested
                // id in the same order.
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
				return new List<T>(this.m_list);
			}
		}

		public bool TryGetValue(string id, out T t)
		{
			Tag tag;
			if (this.m_map.TryGetValue(id, out tag))
			{
				t = tag.obj;
				return true;
			}
			// A miss on an already loaded list returns false without reloading.
			if (this.LoadObjectList())
			{
				if (this.m_map.TryGetValue(id, out tag))
				{
					t = tag.obj;
					return true;
				}
			}
			t = null;
			return false;
		}

		public T ItemEx(string id, out int idx)
		{
			this.LoadObjectList();
			// Throws KeyNotFoundException for an unknown id; idx is the first position recorded
			// for that id.
			Tag tag = this.m_map[id];
			idx = tag.idx;
			return tag.obj;
		}

		/// <summary>
		/// Looks in the map only and never triggers a load.
		/// </summary>
		public bool TryGetCachedValue(string id, out T t)
		{
			Tag tag;
			if (m_map.TryGetValue(id, out tag))
			{
				t = tag.obj;
				return true;
			}
			t = null;
			return false;
		}

		public int IndexOf(string id)
		{
			this.LoadObjectList();
			Tag tag;
			if (this.m_map.TryGetValue(id, out tag))
				return tag.idx;

			return -1;
		}

		public int IndexOf(T t)
		{
			if (t == null)
				return -1;

			this.LoadObjectList();
			Tag tag;
			// The map is keyed by Id, so the object found is also compared with Equals; a
			// different object carrying the same Id gives -1.
			if (this.m_map.TryGetValue(t.Id, out tag))
			{
				T obj = tag.obj;
				if (obj.Equals(t))
					return tag.idx;
			}
			return -1;
		}

		public bool Contains(string id)
		{
			return this.IndexOf(id) != -1;
		}

		public bool Contains(T t)
		{
			return this.IndexOf(t) != -1;
		}

		public void CopyTo(IList<T> dst)
		{
			this.LoadObjectList();
			dst.Clear();
			foreach (T t in this.m_list)
				dst.Add(t);
		}

		public void ChangeIdentity(string oldId, string newId)
		{
			// Throws KeyNotFoundException when oldId is not mapped and ArgumentException when
			// newId already is; the list holds objects, not ids, so it needs no change.
			Tag tag = this.m_map[oldId];
			this.m_map.Remove(oldId);
			this.m_map.Add(newId, tag);
		}

		public void LoadObjectList(System.Collections.Generic.ICollection<M> m)
		{
            // Existing tags are reused so an object keeps its identity across reloads; their
            // position lists are emptied first, and a tag whose Id no longer appears stays mapped
            // with no positions, reading idx as -1.
            this.m_list = new List<T>(m.Count);
            foreach (Tag oldTag in this.m_map.Values)
                oldTag.idxs.Clear();
            int num = 0;
            foreach (M metaObject in m)
            {
                Tag tag;
                // Example with ids [a, b, a]: with allowDuplicated, a maps to [0, 2] and b to [1];
                // without it the second a overwrites the first position, leaving a at [2], while
                // the list still holds three entries.
                if (this.m_map.TryGetValue(metaObject.Id, out tag))
	            {
                    if (this.allowDuplicated)
                    {
                        tag.idxs.Add(num);
                    }
                    else
                    {
                        tag.idx = num;
                    }
                }
                else
                {
                    tag = new Tag(this.CreateObject(metaObject), num);
                    this.m_map.Add(metaObject.Id, tag);
                }

				this.m_list.Add(tag.obj);
                num++;
            }
		}

		protected bool LoadObjectList()
		{
			if (this.EmptyCache)
			{
				// Returns true only when this call did the loading, which lets callers retry a map
				// lookup that missed.
				LoadObjectList(this.LoadObjectsMeta());
				return true;
			}
			return false;
		}

		protected void DecreaseMapIndexes(int threshold)
		{
            // Every position at or above threshold moves down by one to follow a removal there;
            // removing position 1 turns [0, 2] into [0, 1].
            foreach (Tag tag in this.m_map.Values)
            {
                for (int i = 0; i < tag.idxs.Count; i++)
				{
                    if (tag.idxs[i] >= threshold)
                    {
                        tag.idxs[i]--;
                    }
                }
            }
		}

		#region owner functions

		public override bool EmptyCache
		{
			get
			{
				return this.m_list == null;
			}
		}

		public virtual void Add(T item)
		{
			// Does not load the list first, so it must already be loaded; an Id already mapped
			// gets the new position appended to its tag.
			this.m_list.Add(item);
            Tag tag;
            if (this.m_map.TryGetValue(item.Id, out tag))
			{
                tag.idxs.Add(this.m_list.Count - 1);
            } else
            {
                this.m_map.Add(item.Id, new Tag(item, this.m_list.Count - 1));
			}
		}

		public virtual void Clear()
		{
			// Count loads the list when needed; removing position 0 repeatedly empties both list
			// and map.
			while (this.Count != 0)
                this.RemoveAt(0);
		}

		public void Remove(object identity)
		{
			// An int is a position, a string an id, a Meta its Id; any other value, null included,
			// is ignored.
			if (identity is int)
			{
				this.RemoveAt((int)identity);
				return;
			}
			if (identity is string)
			{
				this.RemoveAt((string)identity);
				return;
			}
			if (identity is Meta)
				this.RemoveAt(((Meta)identity).Id);
		}

		public virtual void RemoveAt(int nIndex)
		{
            var o = this[nIndex];
            var identity = o.Id;
            Tag tag;
            // With several positions only this one leaves the tag, otherwise the whole entry goes.
            // Example: list [A, B, A], a at [0, 2], b at [1]; RemoveAt(0) leaves a at [2], and
            // after the shift below the list is [B, A] with a at [1] and b at [0].
            if (this.m_map.TryGetValue(identity, out tag))
            {
                if (tag.idxs.Count > 1)
                {
                    tag.idxs.Remove(nIndex);
                } else
                {
                    this.m_map.Remove(identity);
                }
            }

            this.m_list.RemoveAt(nIndex);
            this.DecreaseMapIndexes(nIndex);
		}

		public virtual void RemoveAt(string id)
		{
			Tag tag;
            // An unknown id is ignored; a tag with no positions, as a reload can leave, is only
            // removed from the map.
            if (!this.m_map.TryGetValue(id, out tag))
				return;

            this.m_map.Remove(id);

            if (tag.idxs.Count == 0)
				return;

            // Removing from the highest position down keeps the lower ones valid; the tag is
            // already out of the map, so each shift touches only other ids.
            tag.idxs.Sort();

            for (int index = tag.idxs.Count - 1; index >= 0; --index)
            {
                this.m_list.RemoveAt(tag.idxs[index]);
                this.DecreaseMapIndexes(tag.idxs[index]);
            }
		}
		
		#endregion owner functions
		
		protected class Tag
		{
			/// <summary>
			/// The wrapped object; _idx holds every list position where it appears, and idx reports
			/// the first.
			/// </summary>
			public readonly T obj;
			private List<int> _idx = new List<int>();

			public Tag(T o)
			{
				this.obj = o;
			}

            public Tag(T o, int i)
            {
                this.obj = o;
                this._idx.Add(i);
            }

			/// <summary>
			/// Reads -1 when there are no positions; setting replaces only the first position, or
			/// adds it when the list is empty.
			/// </summary>
			public int idx
			{
				get
				{
                    if (_idx.Count != 0)
                    {
                        return _idx[0];
                    }
                    return -1;
				}
				set
				{
                    if (_idx.Count == 0)
                    {
                        _idx.Add(value);
                    } else
                    {
                        _idx[0] = value;
                    }
				}
			}

            public List<int> idxs
            {
                get
                {
                    return _idx;
                }
            }
        }

        public T GetValueByKey(int key)
        {
            // Linear scan over the loaded list; each item must implement InternalObject or the
            // cast throws, and null comes back when no InternalId matches.
            for (int i = 0; i < Count; i++)
            {
                T obj = this[i];
                InternalObject internalObject = (InternalObject) obj;
                if (internalObject.InternalId == key)
                    return obj;
            }

            return null;
        }


        event NotifyCollectionHandler<ARRAY> INotifyCollection<ARRAY>.OnAdd
        {
            // Subscribing to either notification throws NotSupportedException.
            add { throw new System.NotSupportedException(); }
            remove { throw new System.NotSupportedException(); }
        }

        event NotifyCollectionHandler<ARRAY> INotifyCollection<ARRAY>.OnDelete
        {
            add { throw new System.NotSupportedException(); }
            remove { throw new System.NotSupportedException(); }
        }

        public override void Dump(IDumpWriter dumpWriter, string offset)
        {
            if (this.m_map != null && this.m_map.Count > 0)
            {
                // The map can hold more entries than the list, such as tags kept from an earlier
                // load; then every mapped object is dumped instead of the list.
                if (this.m_list == null || this.m_map.Count > this.m_list.Count)
                {
                    dumpWriter.WriteLine(string.Format("{0}{1} ({2}):", offset, TargetCollectionKind, this.m_map.Count));
                    foreach (Tag valueTag in this.m_map.Values)
                    {
                        ((IInlineDumpObject)valueTag.obj).Dump(dumpWriter, offset + "|\t");
                    }
                    return;
                }
            }

            if (this.m_list != null && this.m_list.Count > 0)
            {
                dumpWriter.WriteLine(string.Format("{0}{1} ({2}):", offset, TargetCollectionKind, this.m_list.Count));
                foreach (T obj in m_list)
                {
                    ((IInlineDumpObject)obj).Dump(dumpWriter, offset + "|\t");
                }
            }
        }

        #region ICacheValue Members

        public override int CacheCount
        {
            get
            {
                // Without a non-empty list, count and items come from the map in its enumeration
                // order.
                if (!OrderDefined)
                    return m_map.Count;
                return m_list.Count;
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
            if (OrderDefined)
                return (IInlineDumpObject)m_list[index];

            // Walks the map values to the index-th one; an index past the end throws
            // IndexOutOfRangeException.
            int count = 0;
            foreach (var item in m_map.Values)
            {
                if (count == index)
                {
                    return (IInlineDumpObject)item.obj;
                }
                count++;
            }
            throw new System.IndexOutOfRangeException("index");
        }

        #endregion
    }
}
