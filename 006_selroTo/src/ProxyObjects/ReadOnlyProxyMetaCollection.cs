/*
 * Presents a wrapped meta collection through proxy items held in a metaItems cache, which is given
 * CreateProxyItem as its factory. Most reads first bring the cache in line with the wrapped
 * collection and then answer from it; Contains and IndexOf ask the wrapped collection directly.
 * Synchronize works in one of three modes. With add or delete subscribers it collects added and
 * deleted items and fires notifications. With syncInAnyWay it refreshes without collecting them.
 * Otherwise it only re-checks cached items that have delete subscribers, fetching them in one
 * batch. Id lookups through TryGetValue and GetValues add to the cache without a full
 * synchronization, and the _MetaCollection members forward to the typed ones with casts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using selroTo.Api;
using selroTo.GarroRen;
using obneDor;
using selroTo.Arrays;

namespace selroTo.ProxyObjects
{
	public abstract class ReadOnlyProxyMetaCollection<ProxyMetaItem, ProxyMetaArray, MetaCollection, MetaArray, NotifyCollectionHandlerCom, MetaItem>
		: CollectionProxy<ProxyMetaArray, MetaArray, NotifyCollectionHandlerCom, MetaItem>, IMetaCollection<MetaItem>, IDiscardable, _MetaCollection
		where MetaArray : selroTo.Api.MetaArray
		where ProxyMetaArray: selroTo.Arrays.MetaArray<MetaItem>, MetaArray, new()
		where ProxyMetaItem : MetaProxy, MetaItem
		where MetaCollection : IMetaCollection<MetaItem>, ICollectionDescription

		where MetaItem : class, Meta
	{
		// ссылка на объекты
		protected Collection<ProxyMetaItem, MetaItem> metaItems;

		public ReadOnlyProxyMetaCollection()
			: this(null)
		{
		}

		public ReadOnlyProxyMetaCollection(ICollectionDescription metaItem)
			: base(metaItem)
		{
			// Gives the cache the factory it uses to build proxies for wrapped items.
			metaItems = new Collection<ProxyMetaItem, MetaItem>(this.CreateProxyItem);
		}

		protected abstract MetaItem CreateProxyItem(MetaItem mi);

		/// <summary>
		/// Hides the base property with a cast to MetaCollection; setting still goes through the
		/// base setter and its proxy check.
		/// </summary>
		internal MetaCollection WrappedObject
		{
			get { return (MetaCollection)base.WrappedObject; }
			set { base.WrappedObject = value; }
		}

		protected void MustBeProxy(MetaItem item)
		{
			if (!(item is MetaProxy))
				throw new ProxyException("exMustBeProxy");
		}


		internal override void Synchronize()
		{
			// Passes false, so without subscribers only the delete check below runs.
			this.Synchronize(false);
		}

		internal void Synchronize(bool syncInAnyWay)
		{
			if (this.IsSubscribedOnAdd || this.IsSubscribedOnDelete)
			{
				ProxyMetaArray added    = Activator.CreateInstance<ProxyMetaArray>();
	 			ProxyMetaArray deleted  = Activator.CreateInstance<ProxyMetaArray>();

				// Fills deleted and added with the difference between the cache and the wrapped
				// collection.
				metaItems.Synchronize(this.WrappedObject, deleted, added);

				// синхронизируем коллекции предков
				foreach(ISyncMeta mi_p in metaItems)
				{
					mi_p.SynchronizeCollections();
					mi_p.CheckForUpdates();
				}

				// Each deleted item is told before the collection-level notification, and
				// deletions are reported before additions.
				foreach(ISyncMeta mi in deleted)
				{
					mi.NotifyAboutDeleting();
				}

				this.NotifyAboutDeletedMeta(deleted);
				this.NotifyAboutNewMeta(added);
			}
			else if(syncInAnyWay)
			{
				// Same cache refresh and per-item sync, but with no notifications.
				metaItems.Synchronize(this.WrappedObject);
 
				foreach (ISyncMeta mi_p in metaItems)
				{
					mi_p.SynchronizeCollections();
					mi_p.CheckForUpdates();
				}
			}
			else
			{
				// нужен жесткий контроль над тем, есть ли id (возможно, что был удален) - целая пачка запросов!
				List<string> idsToGetData = new List<string>();

				// Only cached items with their own delete subscription are checked; if there are
				// none, no request is made.
				for (int l = 0; l < this.CacheCount; ++l)
				{
					ISyncMeta metaItem = (ISyncMeta)this.CacheItem(l);
					if (metaItem.IsSubscribeOnDelete)
					{
						idsToGetData.Add(metaItem.Id);
					}
				}


				if (idsToGetData.Count > 0)
				{
					MetaCollection wrappedCollection = this.WrappedObject;
					// The loop below pairs arr[l] with idsToGetData[l], so it relies on one result
					// per id in the same order, with null for a missing id.
					IList<MetaItem> arr = wrappedCollection.GetValues(idsToGetData);

					// собственно, можно работать и по тем, которые еще не в кэше, - все равно стоит нуль метаобъект ответ от прокси
					for (int l = 0; l < idsToGetData.Count; ++l )
					{
						ISyncMeta metaItem = (ISyncMeta)metaItems[idsToGetData[l]];

						// A null result means the id is gone: the proxy is marked deleted and
						// dropped from the cache.
						if (arr[l] == null)
						{
							metaItem.Delete();
							metaItems.Remove((MetaItem)metaItem);
						}
	  					else
						{
							// здесь все коллеции, тк когда-то на них подписались ("ленивое" построение)
							metaItem.CheckForDeleting();

							if(!metaItem.IsDeleted)
								metaItem.SynchronizeCollections();
						}
					}
				}
			}
		}

		internal override void ChangeIdentity(string oldId, string newId)
		{
			// An identity change is reported as a delete of the old item followed by an add under
			// the new id, around the wrapped and cache renames.
			this.NotifyAboutDeletedMeta(metaItems[oldId]);

			((IIdentityChanger)this.WrappedObject).ChangeIdentity(oldId, newId);

			metaItems.ChangeIdentity(oldId, newId);

			this.NotifyAboutNewMeta(metaItems[newId]);
		}

		public override void Dump(IDumpWriter dumpWriter, string offset)
		{
			// A null writer throws NullReferenceException explicitly, before anything is written.
			if (dumpWriter == null)
				throw new NullReferenceException();

			// пишем то, что в кэше
			if (metaItems.CacheSnapshot.Count > 0)
			{
				// Example: offset "" with two cached items writes "Kind (2):", and each item is
				// then dumped with offset "|\t". An empty snapshot writes nothing.
				dumpWriter.WriteLine(string.Format("{0}{1} ({2}):",
								offset,
								this.cachedTargetCollection,
								metaItems.CacheSnapshot.Count));

				foreach (MetaItem mi in metaItems.CacheSnapshot)
				{
					ProxyMetaItem item = (ProxyMetaItem)mi;

					item.Dump(dumpWriter, offset + "|\t");
				}
			}
		}

		public override int CacheCount
		{
			// Reads the cache without synchronizing, unlike Count.
			get { return metaItems.Count; }
		}

		public override IInlineDumpObject CacheItem(int index)
		{
			return (IInlineDumpObject)metaItems[index];
		}

		public override bool OrderDefined
		{
			get { return metaItems.OrderDefined; }
		}

		public override string ToString()
		{
			return this.TargetCollectionKind;
		}


		// IMetaObjectCollection members

		public bool Contains(MetaItem t)
		{
			MetaCollection wrappedCollection = this.WrappedObject;
			// Asks the wrapped collection about the proxy's WrappedObject; the cache is not
			// consulted.
			ProxyMetaItem item = (ProxyMetaItem)t;
			return wrappedCollection.Contains((MetaItem)item.WrappedObject);
		}

		public bool Contains(string id)
		{
			return this.WrappedObject.Contains(id);
		}

		public void CopyTo(IList<MetaItem> dst)
		{
			metaItems.Synchronize(this.WrappedObject);
			metaItems.CopyTo(dst);
		}

		public int Count
		{
			get
			{
				// Synchronizes first, so the count matches the wrapped collection.
				metaItems.Synchronize(this.WrappedObject);
				return metaItems.Count;
			}
		}

		public int IndexOf(MetaItem t)
		{
			MustBeProxy(t);


			int result;

			MetaCollection wrappedCollection = this.WrappedObject;
			ProxyMetaItem item = (ProxyMetaItem)t;
			result = wrappedCollection.IndexOf((MetaItem)item.WrappedObject);

			// The index comes from the wrapped collection; the cache is synchronized afterwards so
			// later index reads line up with it.
			metaItems.Synchronize(this.WrappedObject);

			return result;
		}

		public int IndexOf(string id)
		{
			int index = this.WrappedObject.IndexOf(id);
			metaItems.Synchronize(this.WrappedObject);

			return index;
		}

		public MetaItem ItemEx(string id, out int idx)
		{
			metaItems.Synchronize(this.WrappedObject);

			MetaItem mi;
			MetaCollection wrappedCollection = this.WrappedObject;
			mi = wrappedCollection.ItemEx(id, out idx);

			ProxyMetaItem metaItem = (ProxyMetaItem)metaItems[idx];

			// After synchronizing, the cache at idx must hold the proxy for the exact object the
			// wrapped collection returned, otherwise exUnbalancedCaches is thrown.
			if (!ReferenceEquals(metaItem.WrappedObject, mi))
				throw new ProxyException("exUnbalancedCaches");

			return metaItems[idx];
		}
		
		public IList<MetaItem> List
		{
			get { 
				// Returns a new list on each read, filled from a synchronized cache.
				List<MetaItem> result = new List<MetaItem>();
				CopyTo(result);
				return result;
			}
		}

		public bool TryGetValue(string id, out MetaItem t)
		{
			bool result = metaItems.TryGetValue(id, out t);

			// On a cache miss, or a cached null, asks the wrapped collection. If it finds the id,
			// a proxy is created and added to the cache map.
			if (!result || t == null)
			{
				MetaItem mi;

				result = this.WrappedObject.TryGetValue(id, out mi);

				if (result)
				{
					t = CreateProxyItem(mi);

					metaItems.AddToMap(t);
				}
			}

			return result;
		}

		public MetaItem this[string id]
		{
			get
			{
				MetaItem result;

				// A missing id throws ArgumentOutOfRangeException instead of returning null.
				if (!this.TryGetValue(id, out result))
					throw new ArgumentOutOfRangeException();

				return result;
			}
		}

		/// <summary>
		/// Returns one entry per input id, in input order, with default(MetaItem) for ids found
		/// neither in the cache nor in the wrapped collection. The first cache miss triggers a
		/// single wrapped GetValues call, and its non-null results, keyed by Id, serve the
		/// remaining misses. Example: for ids a, b, c with only a cached, if the wrapped call finds
		/// b but not c, the result is a, a proxy of b, and null.
		/// </summary>
		public IList<MetaItem> GetValues(IList<string> ids)
		{
			List<MetaItem> result = new List<MetaItem>();
			// определить - какие отсутствуют
			Dictionary<string, MetaItem> meta = null;

			for(int i = 0;i < ids.Count; ++i)
			{
				MetaItem mi;

				if (metaItems.TryGetValue(ids[i], out mi))
				{
					result.Add(mi);
				}
				else
				{
					if (meta == null)
					{
						List<string> abcentIds = new List<string>();

						// сформируем IList без пустых Ids
						abcentIds.Add(ids[i]);

						for (int k = i + 1; k < ids.Count; ++k )
						{
							if (!this.TryGetValue(ids[k], out mi))
							{
								abcentIds.Add(ids[k]);
							}
						}

						meta = new Dictionary<string, MetaItem>();

						// ну сходим в прокси с нужным числом ids
						MetaCollection wrappedCollection = this.WrappedObject;
						IList<MetaItem> arr = wrappedCollection.GetValues(ids);

						foreach (MetaItem mi_ in arr)
						{
							if (mi_ != null)
								meta.Add(mi_.Id, mi_);
						}
					}

					if (meta != null && meta.ContainsKey(ids[i]))
					{
						MetaItem mi_p = CreateProxyItem(meta[ids[i]]);
						metaItems.AddToMap(mi_p);
						result.Add(mi_p);
					}
					else
					{
						result.Add(default(MetaItem));
					}
				}
			}

			return result;
		}

		public MetaItem this[int index]
		{
			get
			{
				// Synchronizes so the index matches the wrapped collection's order.
				metaItems.Synchronize(this.WrappedObject);
				return metaItems[index];
			}
		}

		public IEnumerator<MetaItem> GetEnumerator()
		{
			// "ленив"
			metaItems.Synchronize(this.WrappedObject);
			return metaItems.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		public void Discard()
		{
			// Discards every cached proxy and then resets the cache, firing no notifications.
			foreach (MetaItem item in metaItems)
			{
				((IDiscardable)item).Discard();
			}

			metaItems.Reset();
		}

		bool _MetaCollection.ContainsItem(_Meta t)
		{
			return this.Contains((MetaItem)t);
		}

		IEnumerator _MetaCollection.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		int _MetaCollection.IndexOfItem(_Meta t)
		{
			return this.IndexOf((MetaItem)t);
		}

		_Meta _MetaCollection.ItemEx(string Id, out int idx)
		{
			return (_Meta)this.ItemEx(Id, out idx);
		}

		bool _MetaCollection.TryGetValue(string Id, out _Meta t)
		{
			MetaItem mi;

			if (this.TryGetValue(Id, out mi))
			{
				t = (_Meta)mi;
				return true;
			}
			else
			{
				t = null;
				return false;
			}
		}

		_Meta _MetaCollection.get_ItemById(string Id)
		{
			return (_Meta)this[Id];
		}

		_Meta _MetaCollection.get_ItemByIndex(int Index)
		{
			return (_Meta)this[Index];
		}

		_Meta _MetaCollection.this[object identity]
		{
			get
			{
				// A string is taken as an id; any other value is converted to an int index.
				if (identity is string)
				{
					return (_Meta)this[(string)identity];
				}
				else
				{
					return (_Meta)this[Convert.ToInt32(identity)];
				}
			}
		}
	}
}
