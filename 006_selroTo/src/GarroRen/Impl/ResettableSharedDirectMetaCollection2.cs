/*
 * Presents the items of a source collection of type S as wrapper objects of type T, creating each
 * wrapper lazily through CreateObject and caching it. Counts, positions and existence checks go
 * straight to the source. Item requests consult two caches first: dictionaries keyed by Id and by
 * a second identity computed by m_id2, and a list of slots that follows the source's order.
 * Lookups by Id fill only the dictionaries, and lookups by index fill only the list. Reset drops
 * every cached wrapper, so later requests rebuild them from the source.
 */
namespace selroTo.GarroRen.Impl
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	using selroTo.Api;

	using selroTo.Arrays;
	using selroTo.GarroRen.Collections;

	/// <summary>
	/// Implements a generic collection that shares resetabble referenced 
	/// meta objects from a source collection
	/// </summary>
	/// <typeparam name="M">Meta</typeparam>
	/// <typeparam name="S">Resettable Meta Collection</typeparam>
	internal abstract class ResettableSharedDirectMetaCollection2<T, M, S, ARRAY> : CollectionDescription, IResettableMetaCollection<T>, IDumpCollection, ICacheValue<T>, IIdentityChanger, IKeyCollection<T>, INotifyCollection<ARRAY>
		where T : class, Meta
		where M : Meta
		where S : IResettableMetaCollection2<M>
		where ARRAY : MetaArray
	{
		public delegate string Id2(T t);

		protected S						m_source;
		/// <summary>
		/// Computes the second identity of a wrapper; AddItem uses it as the m_map2 key.
		/// </summary>
		protected Id2					m_id2;

		protected Dictionary<string, T>	m_map = null;
		protected Dictionary<string, T> m_map2 = null;			// used for identity 2

		/// <summary>
		/// Null until first needed; then holds one slot per source item, null until that item's
		/// wrapper is created.
		/// </summary>
		protected List<T>				m_list = null;
		/// <summary>
		/// True once LoadObjectList has filled every slot; set back to false whenever the slot list
		/// is rebuilt.
		/// </summary>
		protected bool					m_cache_is_full = false;

		protected abstract T CreateObject(M m);

		internal ResettableSharedDirectMetaCollection2(S source, Id2 id2)
		{
			m_source = source;
			m_id2 = id2;
			
			m_map = new Dictionary<string, T>(selroTo.Api.Comparer.Instance);
			m_map2 = new Dictionary<string, T>(selroTo.Api.Comparer.Instance);
			m_list = null;
		}
		
		public void Reset()
		{
			m_map.Clear();
			m_map2.Clear();
			// With m_list null, the next index access rebuilds all slots using the source's
			// current count.
			m_list = null;
		}

		// implementation of IEnumerable
		IEnumerator IEnumerable.GetEnumerator()
		{
			LoadObjectList();
			return m_list.GetEnumerator();
		}
		public IEnumerator<T> GetEnumerator()
		{
			LoadObjectList();
			return m_list.GetEnumerator();
		}

		public int Count
		{
			// Comes from the source, not from the caches, so it holds even when no wrapper has
			// been created.
			get { return m_source.Count; }
		}

		// By Index
		public T this[int index]
		{
			get
			{
				// Creates the slot list on first use and builds a wrapper only for the requested
				// slot; that wrapper goes into m_list only, not into m_map.
				InitiateObjectList(index);
				T t = m_list[index];
				if(t == null)
				{
					t = CreateObject(m_source[index]);
					m_list[index] = t;
				}
				return t;
			}
		}

		public IList<T> List
		{
			get
			{
				LoadObjectList();
				return new List<T>(m_list);
			}
		}

		// We need "AddItem" in order to deterministically control hash membership...
		protected void AddItem(T t)
		{
			// Dictionary.Add throws on a duplicate key; if the second key fails, the first is
			// removed again so both maps hold the same items.
			m_map.Add(t.Id, t);
			try
			{
				m_map2.Add(m_id2(t), t);
			}
			catch (Exception ex)
			{
				m_map.Remove(t.Id);
				throw ex;
			}
		}

		// By Meta.Identity
		public T this[string id]
		{
			get
			{
				T item;

				if (m_map.TryGetValue(id, out item))
					return item;

				// On a miss the source is asked by Id, and the new wrapper is cached under both
				// identities.
				M subitem = m_source[id];
				item = CreateObject(subitem);
				AddItem(item);

				return item;
			}
		}

		public T Item2(string id)
		{
			T item;

			if (m_map2.TryGetValue(id, out item))
			{
				return item;
			}

			M subitem = m_source.Item2(id);
			item = CreateObject(subitem);
			AddItem(item);
			return item;
		}

		public IList<T> GetValues(IList<string> ids)
		{
			List<T> dst = new List<T>();
			T t;
			foreach (var id in ids)
			{
				// A missing Id yields null at its position, so the result lines up with ids: ids
				// [a, x, b] with x unknown gives [A, null, B].
				if (TryGetValue(id, out t))
				{
					dst.Add(t);
				}
				else
				{
					dst.Add(null);
				}
			}
			return dst;
		}

		public bool TryGetValue(string id, out T t)
		{
			if (m_map.TryGetValue(id, out t))
				return true;

			M mt;
			if (m_source.TryGetValue(id, out mt))
			{
				t = CreateObject(mt);
				AddItem(t);
				return true;
			}
			t = null;
			return false;
		}

		public bool TryGetValue2(string id, out T t)
		{
			if (m_map2.TryGetValue(id, out t))
				return true;

			M mt;
			if (m_source.TryGetValue2(id, out mt))
			{
				t = CreateObject(mt);
				AddItem(t);
				return true;
			}
			t = null;
			return false;
		}

		public bool TryGetCachedValue(string id, out T t)
		{
			if (m_map.TryGetValue(id, out t))
				return true;

			M mt;
			// Asks the source's TryGetCachedValue rather than TryGetValue; a hit there is wrapped
			// and cached in both maps like any other.
			if (m_source.TryGetCachedValue(id, out mt))
			{
				t = CreateObject(mt);
				AddItem(t);
				return true;
			}
			t = null;
			return false;
		}

		public bool TryGetCachedValue2(string id, out T t)
		{
			if (m_map2.TryGetValue(id, out t))
				return true;

			M mt;
			if (m_source.TryGetCachedValue2(id, out mt))
			{
				t = CreateObject(mt);
				AddItem(t);
				return true;
			}
			t = null;
			return false;
		}

		/// <summary>
		/// Builds m_list first, as the indexer does, if nothing has built it yet.
		/// </summary>
		public T ItemEx(string id, out int idx)
		{
			// The position comes from the source; the wrapper is stored in that slot of m_list,
			// not in the maps.
			M subitem = m_source.ItemEx(id, out idx);
			InitiateObjectList(idx);
			T item = m_list[idx];
			
			if (item == null)
			{
				item = CreateObject(subitem);
				m_list[idx] = item;
			}

			return item;
		}

		public T ItemEx2(string id, out int idx)
		{
			// Same as ItemEx, but the source locates the item by its second identity.
			M subitem = m_source.ItemEx2(id, out idx);
			InitiateObjectList(idx);
			T item = m_list[idx];

			if (item == null)
			{
				item = CreateObject(subitem);
				m_list[idx] = item;
			}

			return item;
		}


		// Just query id by id
		public int IndexOf(string id)
		{
			return m_source.IndexOf(id);
		}

		// Just query id by id 2
		public int IndexOf2(string id)
		{
			return m_source.IndexOf2(id);
		}

		// Just query meta object by meta object
		public int IndexOf(T t)
		{
			return IndexOf(t.Id);
		}

		// Just query meta object by meta object 2
		public int IndexOf2(T t)
		{
			// Looks up m_id2(t) in the second-identity index.
			return IndexOf2(m_id2(t));
		}

		// Query existence
		public bool Contains(String id)
		{
			return m_source.Contains(id);
		}

		// Query existence 2
		public bool Contains2(string id)
		{
			return m_source.Contains2(id);
		}

		// Query existence
		public bool Contains(T t)
		{
			return m_source.Contains(t.Id);
		}

		/// <summary>
		/// Copies all objects of the collection into the destination list.
		/// </summary>
		public void CopyTo(IList<T> dst)
		{
			LoadObjectList();

			dst.Clear();
			foreach(T t in m_list)
				dst.Add(t);
		}

		// glue stuff
		public void InitiateObjectList(int idx)
		{
			// Built once, with one null slot per source item; an existing list is reused until
			// Reset clears it.
			if (m_list == null)
			{
				m_cache_is_full = false;

				int n = m_source.Count;
				m_list = new List<T>(n);
				for (int i = 0; i < n; i++)
					m_list.Add(null);
			}
		}

		public void LoadObjectList()
		{
			InitiateObjectList(m_source.Count);

			if (!m_cache_is_full)
			{
				// Fills only empty slots, keeping wrappers already made by the indexer or ItemEx,
				// then marks the list full so later calls skip this loop.
				for (int i = 0, c = m_source.Count; i < c; i++)
				{
					T t = m_list[i];
					if (t == null)
					{
						t = CreateObject(m_source[i]);
						m_list[i] = t;
					}
				}
				m_cache_is_full = true;
			}
		}

		public virtual void Add(T item)
		{
			throw new Exception("The method or operation is not implemented."); 
		}

		public void Clear()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void Remove(Object identity)
		{
			// Dispatches on the runtime type: int removes by position, string and Meta by Id; any
			// other value does nothing.
			if (identity is int)
				RemoveAt((int)identity);
			else
			{
				if (identity is string)
					RemoveAt((string)identity);
				else
				{
					if (identity is Meta)
						RemoveAt(((Meta)identity).Id);
				}
			}
		}

		// Remove At
		public virtual void RemoveAt(int nIndex)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		// Remove By Identity
		public virtual void RemoveAt(string id)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#region IIdentityChanger Members and stuff (nice middle term name...)
		/// <summary>
		/// Throws if oldId is not cached by Id. m_map2 is re-keyed from oldId only when it holds
		/// this object under oldId, that is when the second identity was equal to the Id.
		/// </summary>
		public void ChangeIdentity(string oldId, string newId)
		{
			T value = m_map[oldId];
			m_map.Remove(oldId);
			m_map.Add(newId, value);

			T value2;
			if (m_map2.TryGetValue(oldId, out value2) && value2 == value)
			{
				m_map2.Remove(oldId);
				m_map2.Add(newId, value);
			}
		}
		#endregion

		public override void Dump(IDumpWriter dumpWriter, string offset)
		{
			// The map is dumped when there is no slot list or it holds more wrappers than the list
			// has slots. For example, 3 map entries with no list dumps the map, while 3 entries
			// and 5 slots dumps the list, skipping unfilled slots.
			if (m_map != null && m_map.Count > 0 && (m_list == null || m_map.Count > m_list.Count))
			{
				dumpWriter.WriteLine(string.Format("{0}{1} ({2}):", offset, TargetCollectionKind, m_map.Count));
				foreach (T t in m_map.Values)
				{
					((IInlineDumpObject)t).Dump(dumpWriter, offset + "|\t");
				}
			}
			else
			{
				if (m_list != null && m_list.Count > 0)
				{
					dumpWriter.WriteLine(string.Format("{0}{1} ({2}):", offset, TargetCollectionKind, m_list.Count));
					foreach (T t in m_list)
					{
						if (t != null)
							((IInlineDumpObject)t).Dump(dumpWriter, offset + "|\t");
					}
				}
			}
		}

		public override int CacheCount
		{
			get 
			{
				// With a slot list this counts every slot, filled or not, so CacheItem can return
				// null for an unfilled one.
				return OrderDefined ? m_list.Count : m_map.Count;
			}
		}

		public override bool OrderDefined
		{
			get
			{
				return m_list != null && m_list.Count > 0;
			}
		}

		public override IInlineDumpObject CacheItem(int index)
		{
			if (OrderDefined)
			{
				return (IInlineDumpObject)m_list[index];
			}
			else
			{
				// Without a slot list, walks the map's values in enumeration order up to the
				// index-th one.
				int idx = 0;
				foreach (T t in m_map.Values)
				{
					if (idx == index)
					{
						return (IInlineDumpObject)t;
					}
					idx++;
				}
				throw new IndexOutOfRangeException("index");
			}
		}

		public T GetValueByKey(int key)
		{
			// Walks every position through the indexer, creating wrappers as it goes, and stops at
			// the first whose InternalId equals key. InternalId is uint and key is int, so both
			// are compared as long and a negative key never matches. Each item is cast to
			// InternalObject, which throws if T does not implement it.
			for (int i = 0; i < this.Count; i++)
			{
				T t = this[i];
				InternalObject internalObject = (InternalObject)t;
				if (internalObject.InternalId == key)
				{
					return t;
				}
			}
			return null;
		}

		#region INotifyCollection<ARRAY> Members

		event NotifyCollectionHandler<ARRAY> INotifyCollection<ARRAY>.OnAdd
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		event NotifyCollectionHandler<ARRAY> INotifyCollection<ARRAY>.OnDelete
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		#endregion
	}
}
