/*
 * Adds editing to the read-only proxy collection. Each change is applied to the wrapped collection
 * first, then mirrored in the metaItems cache, then reported as an add or delete notification. Add
 * and RemoveAt(int) synchronize before acting, while RemoveAt(string) synchronizes only when the
 * id is missing from the cache.
 */
using System;

using selroTo.Api;
using obneDor;
using selroTo.Arrays;

namespace selroTo.ProxyObjects
{
	public abstract class ProxyMetaCollection<ProxyMetaItem, ProxyMetaArray, MetaCollection, MetaArray, NotifyCollectionHandlerCom, MetaItem> : ReadOnlyProxyMetaCollection<ProxyMetaItem, ProxyMetaArray, MetaCollection, MetaArray, NotifyCollectionHandlerCom, MetaItem>, IEditableMetaCollection<MetaItem>
		where MetaArray : selroTo.Api.MetaArray
		where ProxyMetaArray : selroTo.Arrays.MetaArray<MetaItem>, MetaArray, new()
		where ProxyMetaItem : MetaProxy, MetaItem
		where MetaCollection : IEditableMetaCollection<MetaItem>
		where MetaItem : class, Meta
	{
		public ProxyMetaCollection()
			: this(null)
		{
		}

		public ProxyMetaCollection(ICollectionDescription metaItem)
			: base(metaItem)
		{
		}

		/// <summary>
		/// Requires a proxy item whose name is not yet in the wrapped collection, otherwise it
		/// throws exMetaObjectAlreadyExist. The wrapped collection receives the item's
		/// WrappedObject, not the proxy.
		/// </summary>
		public virtual void Add(MetaItem item)
		{
			MustBeProxy(item);

			this.Synchronize(true);

			try
			{
				if (!this.Contains(item.Name))
				{
					MetaCollection wrappedCollection = this.WrappedObject;
					ProxyMetaItem metaItem = (ProxyMetaItem)item;

					wrappedCollection.Add((MetaItem)metaItem.WrappedObject);

					metaItem = (ProxyMetaItem)item;
					metaItem.TryToCacheId();
				}
				else
					throw new ProxyException("exMetaObjectAlreadyExist");				
			}
			catch
			{
				throw;
			}

			// Reached only when no exception left the block above, so the cache and the
			// notification change only after a successful wrapped Add.
			metaItems.Add(item);

			ProxyMetaArray added = Activator.CreateInstance<ProxyMetaArray>();
			added.Add(item);

			NotifyAboutNewMeta(added);
		}

		/// <summary>
		/// Clears both sides without firing any delete notification.
		/// </summary>
		public void Clear()
		{
			this.WrappedObject.Clear();
			this.metaItems.Clear();
		}

		/// <summary>
		/// Dispatches on the identity's type: a Meta must be a proxy and is removed by its Id, a
		/// string is removed as an id, and anything else goes through Convert.ToInt32 as an index.
		/// </summary>
		public void Remove(Object identity)
		{
		  if (identity is Meta)
		  {
			MetaProxy.MustBeProxy((Meta)identity);
			RemoveAt(((Meta)identity).Id);
		  }
		  else if (identity is String)
			RemoveAt((String)identity);
		  else
			RemoveAt(Convert.ToInt32(identity));
		}


 		public void RemoveAt(int nIndex)
        {
			this.Synchronize(true);

			ProxyMetaItem item;

			// уже в кэше
			item = (ProxyMetaItem)this.metaItems[nIndex];

			MetaCollection wrappedCollection = this.WrappedObject;

			wrappedCollection.RemoveAt(nIndex);

			this.metaItems.RemoveAt(item.Id);

			NotifyAboutDeletedMeta(item);

			// Runs last, after subscribers have received the item in the delete notification.
			item.Delete();
		}

        public void RemoveAt(string id)
        {
			ProxyMetaItem item;

			// уже в кэше
			item = (ProxyMetaItem)this.metaItems[id];

			if (item == null)
			{
				this.Synchronize(true);

				// осталась во 2-м кэше (предварительно сихронизировались)
				item = (ProxyMetaItem)this.metaItems[id];
			}

			MetaCollection wrappedCollection = this.WrappedObject;
			wrappedCollection.RemoveAt(id);
			this.metaItems.RemoveAt(id);
			NotifyAboutDeletedMeta(item);

			item.Delete();
		}
	}
}
