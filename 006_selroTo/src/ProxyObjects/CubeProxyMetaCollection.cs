/*
 * Generic base for cube collections whose proxies are CubeMetaItem values but which must also be
 * usable as an editable collection of the plainer MetaItem type. The constructor swaps the item
 * list for a CubeCollection that builds proxies with CreateProxyItem. Each explicit MetaItem
 * member forwards to the cube-typed base member, converting with as on input and upcasting on
 * output. Reads of List and CopyTo synchronize that list with the wrapped collection first.
 */
using System;
using System.Collections.Generic;

using selroTo.GarroRen;
using selroTo.Arrays;
using System.Collections;

namespace selroTo.ProxyObjects
{
	// Overridden to replace the IList member with a wrapper CubeCollection.
	public abstract class CubeProxyMetaCollection<ProxyMetaItem, ProxyMetaArray, MetaCollection, MetaArray, NotifyCollectionHandlerCom, CubeMetaItem, MetaItem> 
		: ProxyMetaCollection<ProxyMetaItem, ProxyMetaArray, MetaCollection, MetaArray, NotifyCollectionHandlerCom, CubeMetaItem>, selroTo.Api.IEditableMetaCollection<MetaItem>

		where ProxyMetaItem : MetaProxy, CubeMetaItem
        where ProxyMetaArray : selroTo.Arrays.MetaArray<CubeMetaItem>, MetaArray, new()
		where MetaCollection : selroTo.Api.IEditableMetaCollection<CubeMetaItem>
		where MetaArray : selroTo.Api.MetaArray
		where CubeMetaItem : class, MetaItem
		where MetaItem : class, selroTo.Api.Meta
	{
		public CubeProxyMetaCollection(selroTo.Api.ICollectionDescription metaItem)
			: base(metaItem)
		{
			// Replaces the list set up by the base constructor; List and CopyTo cast metaItems and
			// rely on it being this type.
			metaItems = new CubeCollection<ProxyMetaItem, CubeMetaItem, MetaItem>(CreateProxyItem);
		}
			

		void selroTo.Api.IEditableMetaCollection<MetaItem>.Add(MetaItem item)
		{
			// An item that isn't a CubeMetaItem reaches the base as null because of the as
			// conversion; Contains and IndexOf behave the same way.
			base.Add(item as CubeMetaItem);
		}

		bool selroTo.Api.IMetaCollection<MetaItem>.Contains(MetaItem t)
        {
            return base.Contains(t as CubeMetaItem);
        }


        void selroTo.Api.IMetaCollection<MetaItem>.CopyTo(IList<MetaItem> dst)
        {
            // force a sync to make sure of the list state
            this.metaItems.Synchronize(this.WrappedObject);
                   
            // invoke wrapped copyto
            ((CubeCollection<ProxyMetaItem, CubeMetaItem, MetaItem>)metaItems).CopyTo(dst);
        }

        int selroTo.Api.IMetaCollection<MetaItem>.IndexOf(MetaItem t)
        {
            return base.IndexOf(t as CubeMetaItem);
        }

        MetaItem selroTo.Api.IMetaCollection<MetaItem>.ItemEx(string id, out int idx)
        {
            return base.ItemEx(id, out idx);
        }


        IList<MetaItem> selroTo.Api.IMetaCollection<MetaItem>.List
        {
            get
            {
                // Force a sync as soon as the client wants to read the database
                metaItems.Synchronize(this.WrappedObject);

                // Returns the collection's own metaItems object, not a copy.
                return (IList<MetaItem>)metaItems;
            }
        }

        bool selroTo.Api.IMetaCollection<MetaItem>.TryGetValue(string id, out MetaItem t)
        {
            t = default(MetaItem);
            
            CubeMetaItem r;
            if (base.TryGetValue(id, out r))
            {
                t = r;
                return true;
            }
            return false;
        }

        IList<MetaItem> selroTo.Api.IMetaCollection<MetaItem>.GetValues(IList<string> ids)
        {
            IList<CubeMetaItem> val = base.GetValues(ids);
            // IList<T> isn't covariant, so the cube items are copied one by one into a new list
            // sized to the result; three resolved ids give a list of three.
            List<MetaItem> retVal = new List<MetaItem>(val.Count);

            foreach (CubeMetaItem i in val)
            {
                retVal.Add(i);
            }
            return retVal;
        }

		#region IMetaCollection<MetaItem> Members

		MetaItem selroTo.Api.IMetaCollection<MetaItem>.this[string id]
		{
			get { return base[id]; }
		}

		MetaItem selroTo.Api.IMetaCollection<MetaItem>.this[int index]
		{
			get { return base[index]; }
		}

		#endregion

		#region IEnumerable<MetaItem> Members

		IEnumerator<MetaItem> IEnumerable<MetaItem>.GetEnumerator()
		{
			// The generic enumerator is wrapped in CubeTypeCastEnumerator to present MetaItem
			// values, while the non-generic one is returned as is.
			return new CubeTypeCastEnumerator<CubeMetaItem, MetaItem>(base.GetEnumerator());
		}

		#endregion


		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return base.GetEnumerator();
		}

		#endregion
	}
}
