/*
 * Exposes a cube's access-right group collection through both the selroTo.Api interface and the
 * obneDor COM interface, built on ProxyMetaCollection, which holds the wrapped underlying
 * collection. Items read through the base are wrapped by CreateProxyItem. NewItem instead builds
 * its proxy directly around the item the wrapped collection creates. Either way, each proxy
 * receives this collection's database and cube. The COM members cast their argument to the Api
 * item type, forward to the base or to the public members, and cast the result back. COM event
 * subscriptions go through the base bind and revoke methods, and CreateThunk adapts each COM
 * handler to the Api handler type.
 */
using System;
using System.Collections.Generic;

namespace selroTo.ProxyObjects
{
    public class CubeAccessRightGroups :ProxyMetaCollection<CubeAccessRightGroup, selroTo.Arrays.CubeAccessRightGroupsArray, selroTo.Api.CubeAccessRightGroups, selroTo.Api.CubeAccessRightGroupsArray, obneDor.NotifyCubeAccessRightGroupsCollectionHandler, selroTo.Api.CubeAccessRightGroup>, selroTo.Api.CubeAccessRightGroups, obneDor._CubeAccessRightGroups
    { 

        /// <summary>
        /// Captured at construction and handed unchanged to every item proxy this collection
        /// creates, so all its groups share one database and one cube.
        /// </summary>
        private selroTo.ProxyObjects.Database Database;
        private Cube cube;
        public CubeAccessRightGroups(ProxyObjects.Database db, ProxyObjects.Cube cube, selroTo.Api.ICollectionDescription metaItem)
            : base(metaItem)
        {
            this.Database = db;
            this.cube = cube;
        }

         
        /// <summary>
        /// Wraps the COM handler in a Thunk whose Function takes the Api array type, so that it
        /// fits the NotifyCollectionHandler signature the base class works with.
        /// </summary>
        protected override selroTo.Api.NotifyCollectionHandler<selroTo.Api.CubeAccessRightGroupsArray> CreateThunk(obneDor.NotifyCubeAccessRightGroupsCollectionHandler h)
        {
            return new selroTo.Api.NotifyCollectionHandler<selroTo.Api.CubeAccessRightGroupsArray>(new Thunk(h).Function);
        }


        /// <summary>
        /// Wraps one item of the underlying collection in a cube access-right group proxy tied to
        /// this collection's database and cube.
        /// </summary>
        protected override selroTo.Api.CubeAccessRightGroup CreateProxyItem(selroTo.Api.CubeAccessRightGroup mi)
        {
            return new selroTo.ProxyObjects.CubeAccessRightGroup(Database,cube, mi);
        }

        /// <summary>
        /// Asks the wrapped collection to create the group by name and returns a new proxy around
        /// it. The proxy is built here rather than through CreateProxyItem, but with the same
        /// arguments.
        /// </summary>
        public selroTo.Api.CubeAccessRightGroup NewItem(string groupName)
        {
            return new selroTo.ProxyObjects.CubeAccessRightGroup(this.Database,cube, base.WrappedObject.NewItem(groupName));
        }
        public new selroTo.Api.CubeAccessRightGroup NewItem(selroTo.Api.SecurityGroup group)
        {
            // The underlying collection is given the wrapped Api object behind the proxy, not the
            // proxy itself. The cast to MetaProxy throws InvalidCastException for an argument of
            // any other type.
            MetaProxy.MustBeProxy(group);
            return new selroTo.ProxyObjects.CubeAccessRightGroup(this.Database, cube, base.WrappedObject.NewItem((selroTo.Api.SecurityGroup)((MetaProxy)group).WrappedObject));
        }


        #region _CubeAccessRightGroups Members

        void obneDor._CubeAccessRightGroups.Add(obneDor._CubeAccessRightGroup Item)
        {
            // The cast throws InvalidCastException if the COM caller passes an object that does
            // not also implement selroTo.Api.CubeAccessRightGroup.
            base.Add((selroTo.Api.CubeAccessRightGroup)Item);
        }

        bool obneDor._CubeAccessRightGroups.ContainsItem(obneDor._CubeAccessRightGroup t)
        {
            return base.Contains((selroTo.Api.CubeAccessRightGroup)t);
        }

        System.Collections.IEnumerator obneDor._CubeAccessRightGroups.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        int obneDor._CubeAccessRightGroups.IndexOfItem(obneDor._CubeAccessRightGroup t)
        {
            return base.IndexOf((selroTo.Api.CubeAccessRightGroup)t);
        }

        obneDor._CubeAccessRightGroup obneDor._CubeAccessRightGroups.ItemEx(string Id, out int idx)
        {
            // Returns the item with the given id and reports its position through idx. Casting a
            // null result yields null.
            return (obneDor._CubeAccessRightGroup)base.ItemEx(Id, out idx);
        }

        void obneDor._CubeAccessRightGroups.RemoveById(string Id)
        {
            base.RemoveAt(Id);
        }

        void obneDor._CubeAccessRightGroups.RemoveByIndex(int nIndex)
        {
            base.RemoveAt(nIndex);
        }

        /// <summary>
        /// Casting a null r yields null, so a failed lookup returns false with t null. A found item
        /// must also implement the COM interface, or the cast throws.
        /// </summary>
        bool obneDor._CubeAccessRightGroups.TryGetValue(string Id, out obneDor._CubeAccessRightGroup t)
        {
            selroTo.Api.CubeAccessRightGroup r;
            bool rv = base.TryGetValue(Id, out r);
            t = (obneDor._CubeAccessRightGroup)r;
            return rv;
        }

        obneDor._CubeAccessRightGroup obneDor._CubeAccessRightGroups.get_ItemById(string Id)
        {
            return (obneDor._CubeAccessRightGroup)this[Id];
        }

        obneDor._CubeAccessRightGroup obneDor._CubeAccessRightGroups.get_ItemByIndex(int Index)
        {
            return (obneDor._CubeAccessRightGroup)this[Index];
        }

        /// <summary>
        /// A string selects by id. Anything else goes through Convert.ToInt32 and is used as an
        /// index: 2L gives index 2, 2.5 rounds to 2, 3.5 rounds to 4, and null converts to 0.
        /// </summary>
        obneDor._CubeAccessRightGroup obneDor._CubeAccessRightGroups.get_Item(object identity)
        {
            if (identity is string)
                return (obneDor._CubeAccessRightGroup)this[(string)identity];
            else
                return (obneDor._CubeAccessRightGroup)this[Convert.ToInt32(identity)];
        }



        /// <summary>
        /// Subscriptions are forwarded to the base bind and revoke methods; this class keeps no
        /// handler field of its own.
        /// </summary>
        public event obneDor.NotifyCubeAccessRightGroupsCollectionHandler OnAdd
        {
            add { this.Bind_OnAddComHandler(value); }
            remove { this.Revoke_OnAddComHandler(value); }
        }

        public event obneDor.NotifyCubeAccessRightGroupsCollectionHandler OnDelete
        {
            add { this.Bind_OnDeleteComHandler(value); }
            remove { this.Revoke_OnDeleteComHandler(value); }
        }

        obneDor._CubeAccessRightGroup obneDor._CubeAccessRightGroups.NewItem(string groupName)
        {
            // Calls the public NewItem(string) and casts its Api-typed result to the COM
            // interface.
            return (obneDor._CubeAccessRightGroup)this.NewItem(groupName);
        }
        #endregion

        #region Nested type: Thunk

        /// <summary>
        /// Adapter that holds one COM handler; its Function receives the Api array and passes it
        /// on, cast to the COM array type.
        /// </summary>
        private class Thunk
        {
            private readonly obneDor.NotifyCubeAccessRightGroupsCollectionHandler inner;

            public Thunk(obneDor.NotifyCubeAccessRightGroupsCollectionHandler h)
            {
                inner = h;
            }

            public void Function(selroTo.Api.CubeAccessRightGroupsArray items)
            {
                // Throws InvalidCastException if the array object does not also implement
                // obneDor.CubeAccessRightGroupsArray.
                inner((obneDor.CubeAccessRightGroupsArray)items);
            }
        }

        #endregion

    }
}
