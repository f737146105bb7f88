/*
 * Publishes a dimension's access-right group collection to COM while also implementing the
 * selroTo.Api collection interface. ProxyMetaCollection holds the wrapped underlying collection.
 * CreateProxyItem and both NewItem overloads wrap underlying items in group proxies carrying this
 * collection's database and dimension. The COM members cast between the obneDor and Api item types
 * and forward to the base. COM event handlers are bound through the base, with a Thunk adapting
 * each one to the Api handler signature.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
    /// <summary>
    /// Makes the class visible to COM, names _AccessRightsEvents as the event interface COM clients
    /// can sink, and makes _DimensionAccessRightGroups the interface a COM client sees by default.
    /// </summary>
    [ComSourceInterfaces(typeof(obneDor._AccessRightsEvents))]
    [ComDefaultInterface(typeof(obneDor._DimensionAccessRightGroups))]
    [ComVisible(true)]
    public class DimensionAccessRightGroups : ProxyMetaCollection<DimensionAccessRightGroup, selroTo.Arrays.DimensionAccessRightGroupsArray, selroTo.Api.DimensionAccessRightGroups, selroTo.Api.DimensionAccessRightGroupsArray, obneDor.NotifyDimensionAccessRightGroupsCollectionHandler, selroTo.Api.DimensionAccessRightGroup>, selroTo.Api.DimensionAccessRightGroups, obneDor._DimensionAccessRightGroups
    {
        /// <summary>
        /// Kept only to pass into each item proxy, so every group from this collection shares one
        /// database and one dimension.
        /// </summary>
        private Database Database;
        private Dimension dimension;
        public DimensionAccessRightGroups(Database db, Dimension Dimension, selroTo.Api.ICollectionDescription metaItem)
            : base(metaItem)
        {
            Database = db;
            dimension = Dimension;
        }

        
        /// <summary>
        /// Wraps the COM handler in a Thunk so that it matches the Api NotifyCollectionHandler
        /// signature the base class expects.
        /// </summary>
        protected override selroTo.Api.NotifyCollectionHandler<selroTo.Api.DimensionAccessRightGroupsArray> CreateThunk(obneDor.NotifyDimensionAccessRightGroupsCollectionHandler h)
        {
            return new selroTo.Api.NotifyCollectionHandler<selroTo.Api.DimensionAccessRightGroupsArray>(new Thunk(h).Function);
        }


        /// <summary>
        /// Wraps one underlying item in a dimension access-right group proxy bound to this
        /// collection's database and dimension.
        /// </summary>
        protected override selroTo.Api.DimensionAccessRightGroup CreateProxyItem(selroTo.Api.DimensionAccessRightGroup mi)
        {
            return new selroTo.ProxyObjects.DimensionAccessRightGroup(Database,dimension, mi);
        }

        /// <summary>
        /// Creates the group in the wrapped collection by name and returns a new proxy around it,
        /// built with the same arguments CreateProxyItem uses.
        /// </summary>
        public selroTo.Api.DimensionAccessRightGroup NewItem(string groupName)
        {
            return new DimensionAccessRightGroup(this.Database, dimension, this.WrappedObject.NewItem(groupName));
        }
        /// <summary>
        /// The group is handed to the wrapped collection exactly as received; no proxy is unwrapped
        /// first.
        /// </summary>
        public selroTo.Api.DimensionAccessRightGroup NewItem(selroTo.Api.SecurityGroup group)
        {
            return new DimensionAccessRightGroup(this.Database, dimension, this.WrappedObject.NewItem(group));
        }


        #region _DimensionAccessRightGroups Members

        void obneDor._DimensionAccessRightGroups.Add(obneDor._DimensionAccessRightGroup Item)
        {
            // The cast throws InvalidCastException unless the COM item also implements
            // selroTo.Api.DimensionAccessRightGroup.
            base.Add((selroTo.Api.DimensionAccessRightGroup)Item);
        }

        bool obneDor._DimensionAccessRightGroups.ContainsItem(obneDor._DimensionAccessRightGroup t)
        {
            return base.Contains((selroTo.Api.DimensionAccessRightGroup)t);
        }

        System.Collections.IEnumerator obneDor._DimensionAccessRightGroups.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        int obneDor._DimensionAccessRightGroups.IndexOfItem(obneDor._DimensionAccessRightGroup t)
        {
            return base.IndexOf((selroTo.Api.DimensionAccessRightGroup)t);
        }

        /// <summary>
        /// Returns the item with the given id and its position through idx. A null base result
        /// stays null after the cast.
        /// </summary>
        obneDor._DimensionAccessRightGroup obneDor._DimensionAccessRightGroups.ItemEx(string Id, out int idx)
        {
            return (obneDor._DimensionAccessRightGroup)base.ItemEx(Id, out idx);
        }

        void obneDor._DimensionAccessRightGroups.RemoveById(string Id)
        {
            base.RemoveAt(Id);
        }

        void obneDor._DimensionAccessRightGroups.RemoveByIndex(int nIndex)
        {
            base.RemoveAt(nIndex);
        }
        
        /// <summary>
        /// A failed lookup returns false, and the cast leaves t null because r is null.
        /// </summary>
        bool obneDor._DimensionAccessRightGroups.TryGetValue(string Id, out obneDor._DimensionAccessRightGroup t)
        {
            selroTo.Api.DimensionAccessRightGroup r;
            bool  rv=base.TryGetValue(Id, out r);
            t = (obneDor._DimensionAccessRightGroup)r;
            return rv;

        }

        obneDor._DimensionAccessRightGroup obneDor._DimensionAccessRightGroups.get_ItemById(string Id)
        {
            return (obneDor._DimensionAccessRightGroup)this[Id];
        }

        obneDor._DimensionAccessRightGroup obneDor._DimensionAccessRightGroups.get_ItemByIndex(int Index)
        {
            return (obneDor._DimensionAccessRightGroup)this[Index];
        }

        /// <summary>
        /// Strings are ids; any other value becomes an index through Convert.ToInt32. For example,
        /// 1L gives 1, 2.5 gives 2 (rounded to even), and null gives 0.
        /// </summary>
        obneDor._DimensionAccessRightGroup obneDor._DimensionAccessRightGroups.get_Item(object identity)
        {
            if (identity is string)
                return (obneDor._DimensionAccessRightGroup)this[(string)identity];
            else
                return (obneDor._DimensionAccessRightGroup)this[Convert.ToInt32(identity)];
        }

   

        /// <summary>
        /// Handlers are stored and removed by the base class, not in a field here.
        /// </summary>
        public event obneDor.NotifyDimensionAccessRightGroupsCollectionHandler OnAdd
        {
            add { base.Bind_OnAddComHandler(value); }
            remove { base.Revoke_OnAddComHandler(value); }
        }

        public event obneDor.NotifyDimensionAccessRightGroupsCollectionHandler OnDelete
        {
            add { base.Bind_OnDeleteComHandler(value); }
            remove { base.Revoke_OnDeleteComHandler(value); }
        }

        /// <summary>
        /// Routes the COM call through the public NewItem(string) and casts the Api result to the
        /// COM interface.
        /// </summary>
        obneDor._DimensionAccessRightGroup obneDor._DimensionAccessRightGroups.NewItem(string groupName)
        {
            return (obneDor._DimensionAccessRightGroup)this.NewItem(groupName);
        }
        #endregion

        #region Nested type: Thunk

        /// <summary>
        /// Holds one COM handler; Function forwards the Api array to it, cast to the COM array
        /// type.
        /// </summary>
        private class Thunk
        {
            private readonly obneDor.NotifyDimensionAccessRightGroupsCollectionHandler inner;

            public Thunk(obneDor.NotifyDimensionAccessRightGroupsCollectionHandler h)
            {
                inner = h;
            }

            public void Function(selroTo.Api.DimensionAccessRightGroupsArray items)
            {
                // Throws InvalidCastException if the array does not also implement
                // obneDor.DimensionAccessRightGroupsArray.
                inner((obneDor.DimensionAccessRightGroupsArray)items);
            }
        }

        #endregion 

    }
}
