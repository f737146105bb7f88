/*
 * RefProxyResolveCollection adds creation by name for reference collections. Add(name) first
 * returns the proxy already mapped under that name. Otherwise it asks the wrapped collection to
 * add the name, wraps the result, registers the proxy and raises the new-item notification with a
 * one-element array.
 */
using Act = selroTo.Api;
using Arr = selroTo.Arrays;

namespace selroTo.ProxyObjects
{
    abstract public class RefProxyResolveCollection<ProxyMetaItem, ProxyMetaArray, MetaCollection, MetaArray, MetaArrayCom, MetaItem> :
        ProxyResolveCollection<ProxyMetaItem, ProxyMetaArray, MetaCollection, MetaArray, MetaArrayCom, MetaItem>,
        Act.IRefMetaCollection<MetaItem>
        where MetaItem : class, Act.Meta
        where ProxyMetaItem : MetaProxy, MetaItem
        where ProxyMetaArray : Arr.MetaArray<MetaItem>, MetaArray, new()
        where MetaCollection : Act.IRefMetaCollection<MetaItem>, Act.IObjectResolve<MetaItem>
        where MetaArray : Act.MetaArray
    {

        public RefProxyResolveCollection() : this(null)
        {
        }

        public RefProxyResolveCollection(Act.ICollectionDescription metaItem) : base(metaItem)
        {
        }

        /// <summary>
        /// Adding a name that is already mapped returns the existing proxy, calls nothing on the
        /// wrapped collection and raises no notification.
        /// </summary>
        public MetaItem Add(string name)
        {
            MetaItem item;
            metaItems.TryGetValue(name, out item);
            if (item != null)
                return item;

            MetaItem original = WrappedObject.Add(name);
            if (original == null)
                return default(MetaItem);

            // Registration and notification run only if CreateProxyItem gives a non-null proxy.
            item = CreateProxyItem(original);

            if (item != null)
            {
                metaItems.AddToMap(item);

                // Listeners receive an array holding just the one new proxy.
                ProxyMetaArray added = new ProxyMetaArray();
                added.Add(item);
                NotifyAboutNewMeta(added);
            }

            return item;
        }
    }
}
