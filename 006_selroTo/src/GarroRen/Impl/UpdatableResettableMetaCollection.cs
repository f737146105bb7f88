/*
 * Caches metadata objects mirrored from the server in two parts: a map from id to Tag (object,
 * position, freshness flag) and an ordered list. The list stays null until something needs it;
 * then LoadObjectList asks the subclass for metadata and rebuilds both parts, reusing existing
 * objects whose tag is fresh or whose timestamp matches. Reset marks every tag stale and drops the
 * list, so the next access reloads; stale tags are hidden from lookups but kept for reuse.
 * Removals shift the stored positions so that each tag's idx keeps matching the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using selroTo.Api;


namespace selroTo.GarroRen.Impl
{
	internal abstract class UpdatableResettableMetaCollection<T, M, ARRAY>
		: ResettableCollection, IResettableMetaCollection<T>
		where T : class, Meta
		where M : Identity
		where ARRAY : MetaArray
	{
		/// <summary>
		/// Pairs a cached object with its position in m_list and a freshness flag; an idx of -1
		/// means the tag has no list position.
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
			/// The object is kept so that the next load can reuse it when the server timestamp has
			/// not changed.
			/// </summary>
			public void Reset()
			{
				is_up_to_date = false;
				idx = -1;
			}
			public bool IsUpToDate()
			{
				return is_up_to_date;
			}
			public void UpToDate()
			{
				is_up_to_date = true;
			}
			public DateTime LastUpdated
			{
				get { return obj.LastUpdated; }
			}
		}

		/// <summary>
		/// Keyed by id using Comparer.Instance; after Reset it still holds stale tags until the
		/// next load replaces it.
		/// </summary>
		protected Dictionary<string, Tag> m_map;

		/// <summary>
		/// Null means the cache is empty (EmptyCache) and triggers a reload on the next access.
		/// </summary>
		protected List<T> m_list;

		internal UpdatableResettableMetaCollection(Connection connection)
			: base(connection)
		{
			m_map = new Dictionary<string, Tag>(selroTo.Api.Comparer.Instance);
			m_list = null;
		}

		/// <summary>
		/// Never triggers a load, so it finds only fresh tags already in the map.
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

		public override void Reset()
		{
			foreach (Tag tag in m_map.Values)
			{
				tag.Reset();
			}
			m_list = null;
		}

		#region IEnumerable<T> Members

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

		#endregion

		#region ICollection Members

		public int Count
		{
			get
			{
				LoadObjectList();
				return m_list.Count;
			}
		}

		#endregion

		#region IMetaCollection<T> Members

		public T this[int index]
		{
			get
			{
				LoadObjectList();
				return m_list[index];
			}
		}

		/// <summary>
		/// Once the list is loaded, LoadObjectList does nothing, so an id missing from the loaded
		/// list reaches ThrowKeyNotFoundException without a new server query.
		/// </summary>
		public T this[string id]
		{
			get
			{
				Tag tag;
				if (InternalTryGetValue(id, out tag))
				{
					return tag.obj;
				}
				else
				{
					LoadObjectList();
				}

				if (!InternalTryGetValue(id, out tag))
				{
					ThrowKeyNotFoundException(id);
				}

				return tag.obj;
			}
		}


		/// <summary>
		/// Same as for IList this[string id]
		/// </summary>
		public IList<T> GetValues(IList<string> ids)
		{
			// The result has the same length and order as ids, with null for each id that is not
			// found.
			List<T> result = new List<T>();
			T t;
			foreach (string id in ids)
			{
				if (TryGetValue(id, out t))
				{
					result.Add(t);
				}
				else
				{
					result.Add(null);
				}
			}
			return result;
		}


		/// <summary>
		/// A copy is returned, so callers can change it without disturbing the cache.
		/// </summary>
		public IList<T> List
		{
			get
			{
				LoadObjectList();
				return new List<T>(m_list);
			}
		}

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
			}

			if (!InternalTryGetValue(id, out tag))
			{
				t = null;
			}
			else
			{
				t = tag.obj;
			}

			return t != null;
		}

		public T ItemEx(string id, out int idx)
		{
			LoadObjectList();
			Tag tag = m_map[id];
			idx = tag.idx;
			return tag.obj;
		}

		public int IndexOf(string id)
		{
			LoadObjectList();
			Tag tag;
			if (InternalTryGetValue(id, out tag))
			{
				return tag.idx;
			}
			return -1;
		}

		public int IndexOf(T t)
		{
			LoadObjectList();
			Tag tag;
			if (InternalTryGetValue(t.Id, out tag))
			{
				T u = tag.obj;
				if (u.Equals(t))
				{
					return tag.idx;
				}
			}
			return -1;
		}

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
			{
				dst.Add(t);
			}
		}

		/// <summary>
		/// Re-keys the tag and keeps its position; Dictionary throws if oldId is absent or newId
		/// already exists.
		/// </summary>
		public void ChangeIdentity(string oldId, string newId)
		{
			Tag tag = m_map[oldId];
			m_map.Remove(oldId);
			m_map.Add(newId, tag);
		}
		#endregion

		/// <summary>
		/// A stale tag counts as missing, which is why lookups after Reset fall through to a
		/// reload.
		/// </summary>
		protected bool InternalTryGetValue(string id, out Tag tag)
		{
			if (m_map.TryGetValue(id, out tag) && tag.IsUpToDate())
			{
				return true;
			}
			return false;
		}

		protected abstract System.Collections.Generic.ICollection<M> LoadObjectsMeta();
		protected abstract T CreateObject(M m);

		/// <summary>
		/// Example: the old map holds A (stale, same LastUpdated as its new meta) and the server
		/// returns [B, A]. B gets a new object at idx 0, and A's tag is reused at idx 1 and marked
		/// fresh. Ids absent from m are dropped, and a duplicate id in m makes m_map.Add throw.
		/// </summary>
		public void LoadObjectList(System.Collections.Generic.ICollection<M> m)
		{
			m_list = new List<T>(m.Count);
			Dictionary<string, Tag> current_map = m_map;
			m_map = new Dictionary<string, Tag>(selroTo.Api.Comparer.Instance);
			int idx = 0;
			Tag tag;
			foreach (M meta in m)
			{
				if (current_map.TryGetValue(meta.Id, out tag)
					&& (tag.IsUpToDate() || tag.LastUpdated == meta.LastUpdated))
				{
					tag.idx = idx;
					tag.UpToDate();
				}
				else
				{
					tag = new Tag(CreateObject(meta), idx);
				}

				m_map.Add(meta.Id, tag);
				m_list.Add(tag.obj);
				idx++;
			}
		}

		/// <summary>
		/// Loads only when the list is null, so a loaded list is not refreshed until Reset clears
		/// it.
		/// </summary>
		public void LoadObjectList()
		{
			if (this.EmptyCache)
			{
				LoadObjectList(LoadObjectsMeta());
			}
		}

		/// <summary>
		/// Example: removing index 1 from [A,B,C] moves C from idx 2 to 1; tags with idx -1 are
		/// left as they are.
		/// </summary>
		protected void DecreaseMapIndexes(int threshold)
		{
			foreach (Tag tag in m_map.Values)
			{
				if (tag.idx >= threshold)
				{
					tag.idx--;
				}
			}
		}

		#region ICacheValue<T> Members


        public override bool EmptyCache
		{
			get { return m_list == null; }
		}

		#endregion

		#region IEditableMetaCollection<T> Members

		/// <summary>
		/// The new tag's position is the last list index; a duplicate id makes m_map.Add throw.
		/// </summary>
		public virtual void Add(T item)
		{
			LoadObjectList();
			m_list.Add(item);
			m_map.Add(item.Id, new Tag(item, m_list.Count - 1));
		}

		public void Clear()
		{
			throw new NotImplementedException();
		}

		public void Insert(T item, int Index)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Identities of any other type are ignored.
		/// </summary>
		public void Remove(object identity)
		{
			if (identity is int)
			{
				RemoveAt((int)identity);
			}
			else if (identity is string)
			{
				RemoveAt((string)identity);
			}
			else if (identity is Meta)
			{
				RemoveAt(((Meta)identity).Id);
			}
		}

		public virtual void RemoveAt(int nIndex)
		{
			LoadObjectList();
			// The id is read before the list entry is removed, because the index would point at
			// the next item afterwards.
			m_map.Remove(m_list[nIndex].Id);
			m_list.RemoveAt(nIndex);
			DecreaseMapIndexes(nIndex);
		}

		public virtual void RemoveAt(string id)
		{
			LoadObjectList();
			Tag tag;
			if (m_map.TryGetValue(id, out tag))
			{
				m_map.Remove(id);
				// A tag with no list position is removed from the map only.
				if (tag.idx != -1)
				{
					m_list.RemoveAt(tag.idx);
					DecreaseMapIndexes(tag.idx);
				}
			}
		}
		#endregion

		#region IDumpCollection Members

		public override void Dump(IDumpWriter dumpWriter, string offset)
		{
			// The map is dumped when it holds more entries than the list, for example stale tags
			// after Reset; otherwise the loaded list is dumped in order.
			if (m_map != null && m_map.Count > 0 && (m_list == null || (m_map.Count > m_list.Count)))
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
				foreach (T item in m_list)
				{
					((IInlineDumpObject)item).Dump(dumpWriter, offset + "|\t");
				}
			}
		}

		#endregion
		#region DataSourceSupport Members

		public override int CacheCount
		{
			get
			{
				// Without a non-empty list, the count and items come from the map, in its
				// enumeration order.
				if (!OrderDefined)
				{
					return m_map.Count;
				}

				return m_list.Count;
			}
		}

		public override bool OrderDefined
		{
			get { return (m_list != null && m_list.Count != 0); }
		}

		public override IInlineDumpObject CacheItem(int index)
		{

			if (OrderDefined)
			{
				return (IInlineDumpObject)m_list[index];
			}

			int idx = 0;
			foreach (Tag tag in m_map.Values)
			{
				if (idx == index)
				{
					return (IInlineDumpObject)tag.obj;
				}
				idx++;
			}

			throw new IndexOutOfRangeException("index");
		}
		#endregion

		#region ICacheValue<T> Members

		/// <summary>
		/// Linear scan that loads the list through Count and this[i], comparing each item's
		/// InternalId with key; returns null when none match.
		/// </summary>
		public T GetValueByKey(int key)
		{
			for (int i = 0; i < Count; i++)
			{
				T t = this[i];
				if (((InternalObject)(object)t).InternalId == key)
				{
					return t;
				}
			}
			return null;
		}

		#endregion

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
