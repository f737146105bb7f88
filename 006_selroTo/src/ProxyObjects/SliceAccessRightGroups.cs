/*
 * Publishes a slice's access-right group collection to COM while also implementing the selroTo.Api
 * collection interface. ProxyMetaCollection holds the wrapped underlying collection.
 * CreateProxyItem and both NewItem overloads wrap underlying items in group proxies bound to this
 * collection's database and slice. The COM members cast between obneDor and Api item types and
 * forward to the base. COM event handlers are bound through the base, with a Thunk adapting each
 * one to the Api handler signature.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
    /// <summary>
    /// Sets _SliceAccessRightGroups as the default COM interface, names _AccessRightsEvents as the
    /// event source, and makes the class visible to COM.
    /// </summary>
    [ComDefaultInterface(typeof(obneDor._SliceAccessRightGroups))]
    [ComSourceInterfaces(typeof(obneDor._AccessRightsEvents))]
    [ComVisible(true)]
    public class SliceAccessRightGroups : ProxyMetaCollection<SliceAccessRightGroup, selroTo.Arrays.SliceAccessRightGroupsArray, selroTo.Api.SliceAccessRightGroups, selroTo.Api.SliceAccessRightGroupsArray, obneDor.NotifySliceAccessRightGroupsCollectionHandler, selroTo.Api.SliceAccessRightGroup>, selroTo.Api.SliceAccessRightGroups, obneDor._SliceAccessRightGroups
    {
        /// <summary>
        /// Captured once and passed to each item proxy, so every group from this collection shares
        /// one database and one slice.
        /// </summary>
        private Database Database;
        private Slice slice;
        public SliceAccessRightGroups(Database db, selroTo.ProxyObjects.Slice Slice, selroTo.Api.ICollectionDescription metaItem)
            : base(metaItem)
        {
            Database = db;
            slice = Slice;
        }

        
        /// <summary>
        /// Wraps the COM handler in a Thunk so that it matches the Api NotifyCollectionHandler
        /// signature the base expects.
        /// </summary>
        protected override selroTo.Api.NotifyCollectionHandler<selroTo.Api.SliceAccessRightGroupsArray> CreateThunk(obneDor.NotifySliceAccessRightGroupsCollectionHandler h)
        {
            return new selroTo.Api.NotifyCollectionHandler<selroTo.Api.SliceAccessRightGroupsArray>(new Thunk(h).Function);
        }


        /// <summary>
        /// Wraps one underlying item in a slice access-right group proxy bound to this collection's
        /// database and slice.
        /// </summary>
        protected override selroTo.Api.SliceAccessRightGroup CreateProxyItem(selroTo.Api.SliceAccessRightGroup mi)
        {
            return new selroTo.ProxyObjects.SliceAccessRightGroup(Database, slice, mi);
        }

        /// <summary>
        /// Creates the group in the wrapped collection by name and returns a new proxy, built with
        /// the same arguments CreateProxyItem uses.
        /// </summary>
        public selroTo.Api.SliceAccessRightGroup NewItem(string groupName)
        {
            return new SliceAccessRightGroup(this.Database, slice, this.WrappedObject.NewItem(groupName));
        }
        /// <summary>
        /// The group is passed to the wrapped collection as received, without unwrapping a proxy.
        /// </summary>
        public selroTo.Api.SliceAccessRightGroup NewItem(selroTo.Api.SecurityGroup group)
        {
            return new SliceAccessRightGroup(this.Database, slice, this.WrappedObject.NewItem(group));
        }


        #region _SliceAccessRightGroups Members

        void obneDor._SliceAccessRightGroups.Add(obneDor._SliceAccessRightGroup Item)
        {
           // The cast throws InvalidCastException unless the COM item also implements
           // selroTo.Api.SliceAccessRightGroup.
           base.Add((selroTo.Api.SliceAccessRightGroup)Item);
        }

        bool obneDor._SliceAccessRightGroups.ContainsItem(obneDor._SliceAccessRightGroup t)
        {
            return base.Contains((selroTo.Api.SliceAccessRightGroup)t);
        }

        System.Collections.IEnumerator obneDor._SliceAccessRightGroups.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        int obneDor._SliceAccessRightGroups.IndexOfItem(obneDor._SliceAccessRightGroup t)
        {
            return base.IndexOf((selroTo.Api.SliceAccessRightGroup)t);
        }

        /// <summary>
        /// Returns the item with the given id and its position through idx. A null base result
        /// stays null after the cast.
        /// </summary>
        obneDor._SliceAccessRightGroup obneDor._SliceAccessRightGroups.ItemEx(string Id, out int idx)
        {
            return (obneDor._SliceAccessRightGroup)base.ItemEx(Id, out idx);
        }

        void obneDor._SliceAccessRightGroups.RemoveById(string Id)
        {
            base.RemoveAt(Id);
        }

        void obneDor._SliceAccessRightGroups.RemoveByIndex(int nIndex)
        {
            base.RemoveAt(nIndex);
        }

        /// <summary>
        /// A failed lookup returns false, and t is null because casting a null r yields null.
        /// </summary>
        bool obneDor._SliceAccessRightGroups.TryGetValue(string Id, out obneDor._SliceAccessRightGroup t)
        {
            selroTo.Api.SliceAccessRightGroup r;
            bool rv=base.TryGetValue(Id, out r);
            t = (obneDor._SliceAccessRightGroup)r;
            return rv;

        }

        obneDor._SliceAccessRightGroup obneDor._SliceAccessRightGroups.get_ItemById(string Id)
        {
            return (obneDor._SliceAccessRightGroup)this[Id];
        }

        obneDor._SliceAccessRightGroup obneDor._SliceAccessRightGroups.get_ItemByIndex(int Index)
        {
            return (obneDor._SliceAccessRightGroup)this[Index];
        }

        /// <summary>
        /// Strings select by id; anything else becomes an index through Convert.ToInt32. For
        /// example, 3 gives 3, 0.5 rounds to 0, 1.5 rounds to 2, and null gives 0.
        /// </summary>
        obneDor._SliceAccessRightGroup obneDor._SliceAccessRightGroups.get_Item(object identity)
        {
            if (identity is string)
                return (obneDor._SliceAccessRightGroup)this[(string)identity];
            else
                return (obneDor._SliceAccessRightGroup)this[Convert.ToInt32(identity)];
        }



        /// <summary>
        /// Handler storage and removal are left to the base bind and revoke methods.
        /// </summary>
        public event obneDor.NotifySliceAccessRightGroupsCollectionHandler OnAdd
        {
            add { this.Bind_OnAddComHandler(value); }
            remove { this.Revoke_OnAddComHandler(value); }
        }

        public event obneDor.NotifySliceAccessRightGroupsCollectionHandler OnDelete
        {
            add { this.Bind_OnDeleteComHandler(value); }
            remove { this.Revoke_OnDeleteComHandler(value); }
        }

        /// <summary>
        /// Calls the public NewItem(string) and casts its Api result to the COM interface.
        /// </summary>
        obneDor._SliceAccessRightGroup obneDor._SliceAccessRightGroups.NewItem(string groupName)
        {
            return (obneDor._SliceAccessRightGroup)this.NewItem(groupName);
        }
        #endregion

        #region Nested type: Thunk

        /// <summary>
        /// Holds one COM handler; Function forwards the Api array to it, cast to the COM array
        /// type.
        /// </summary>
        private class Thunk
        {
            private readonly obneDor.NotifySliceAccessRightGroupsCollectionHandler inner;

            public Thunk(obneDor.NotifySliceAccessRightGroupsCollectionHandler h)
            {
                inner = h;
            }

            public void Function(selroTo.Api.SliceAccessRightGroupsArray items)
            {
                // Throws InvalidCastException if the array does not also implement
                // obneDor.SliceAccessRightGroupsArray.
                inner((obneDor.SliceAccessRightGroupsArray)items);
            }
        }

        #endregion 

    }
}
