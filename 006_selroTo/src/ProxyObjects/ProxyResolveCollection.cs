/*
 * ProxyResolveCollection adds resolution by id expression to proxy collections. Each resolve runs
 * on the wrapped collection, and the result is mapped by its Id to the proxy already cached in
 * metaItems. On the first hit for an Id, a proxy is created and registered. On later hits, the
 * existing proxy is pointed at the object just resolved. Repeated resolves of one Id therefore
 * return the same proxy instance, kept current with the wrapped collection.
 */
using Act = selroTo.Api;
using Arr = selroTo.Arrays;

namespace selroTo.ProxyObjects
{
    abstract public class ProxyResolveCollection<ProxyMetaItem, ProxyMetaArray, MetaCollection, MetaArray, MetaArrayCom, MetaItem> :
        ProxyMetaCollection<ProxyMetaItem, ProxyMetaArray, MetaCollection, MetaArray, MetaArrayCom, MetaItem>,
        Act.IObjectResolve<MetaItem>
        where MetaItem : class, Act.Meta
        where ProxyMetaItem : MetaProxy, MetaItem
        where ProxyMetaArray : Arr.MetaArray<MetaItem>, MetaArray, new()
        where MetaCollection : Act.IEditableMetaCollection<MetaItem>, Act.IObjectResolve<MetaItem>
        where MetaArray : Act.MetaArray
    {

        public ProxyResolveCollection() : this(null)
        {
        }

        public ProxyResolveCollection(Act.ICollectionDescription metaItem) : base(metaItem)
        {
        }

        #region Act.IObjectResolve<MetaItem> Members

        /// <summary>
        /// Returns null when the wrapped collection resolves nothing. Otherwise returns the cached
        /// proxy for the resolved Id, creating it if needed.
        /// </summary>
        public MetaItem Resolve(string idExpression)
        {
            MetaItem original = WrappedObject.Resolve(idExpression);

            if (original == null)
                return default(MetaItem);

            // The null check below depends on the metaItems indexer giving null for an Id it does
            // not know.
            MetaItem resultItem = metaItems[original.Id];

            if (resultItem == null)
            {
                resultItem = CreateProxyItem(original);
                metaItems.AddToMap(resultItem);
            }
            else
                ((ProxyMetaItem)resultItem).WrappedObject = original;

            return resultItem;
        }

        // See http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dnaraskdr/html/askgui05182001.asp
        // On completion of a successful method, you must set the return value and all out parameters 
        // even if the calling script is not the slightest bit interested in them.
        public bool TryResolve(string idExpression, out MetaItem t)
        {
            t = default(MetaItem);
            MetaItem original;

            // Nothing is cached or created unless the wrapped resolve both succeeds and returns an
            // object. In that case the result is still returned and t stays null.
            bool result = WrappedObject.TryResolve(idExpression, out original);

            if (result && original != null)
            {
                t = metaItems[original.Id];

                if (t == null)
                {
                    t = CreateProxyItem(original);
                    metaItems.AddToMap(t);
                }
                else
                    ((ProxyMetaItem)t).WrappedObject = original;
            }

            return result;
        }

        /// <summary>
        /// Gives the item, or null on failure; callers who need the success flag use the
        /// two-argument form.
        /// </summary>
        public MetaItem TryResolve(string idExpression)
        {
            MetaItem retVal;
            this.TryResolve(idExpression, out retVal);
            return retVal;
        }

        #endregion

    }
}
