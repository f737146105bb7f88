/*
 * Exposes a cube's fact security collection to COM and to the selroTo.Api interface on top of
 * ProxyMetaCollection. Each item proxy, whether wrapped by CreateProxyItem or created by one of
 * the NewItem overloads, receives the cube and this collection itself. The COM members cast their
 * arguments to Api types and forward to the base or to the public members. Event handlers are
 * bound through the base, and a Thunk converts the Api array argument for the COM handler.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
    /// <summary>
    /// Makes the class visible to COM, names _FactSecuritiesEvents as the event source interface,
    /// and sets _FactSecurities as the default interface.
    /// </summary>
    [ComSourceInterfaces(typeof(obneDor._FactSecuritiesEvents))]
    [ComDefaultInterface(typeof(obneDor._FactSecurities))]
    [ComVisible(true)]
    public class FactSecurities : ProxyMetaCollection<FactSecurity, selroTo.Arrays.FactSecuritiesArray, selroTo.Api.FactSecurities, selroTo.Api.FactSecuritiesArray, obneDor.NotifyFactSecuritiesCollectionHandler, selroTo.Api.FactSecurity>, selroTo.Api.FactSecurities,  obneDor._FactSecurities
    {
         
        /// <summary>
        /// The only context stored; it is passed to every FactSecurity proxy together with this
        /// collection.
        /// </summary>
        private Cube cube;
        public FactSecurities(ProxyObjects.Cube cube, selroTo.Api.ICollectionDescription metaItem)
            : base(metaItem)
        {
            this.cube = cube;
        }

        
        /// <summary>
        /// Wraps the COM handler in a Thunk so that it fits the Api NotifyCollectionHandler
        /// signature the base class expects.
        /// </summary>
        protected override selroTo.Api.NotifyCollectionHandler<selroTo.Api.FactSecuritiesArray> CreateThunk(obneDor.NotifyFactSecuritiesCollectionHandler h)
        {
            return new selroTo.Api.NotifyCollectionHandler<selroTo.Api.FactSecuritiesArray>(new Thunk(h).Function);
        }


        /// <summary>
        /// Unlike the access-right collections, the item proxy also receives this collection as its
        /// parent.
        /// </summary>
        protected override selroTo.Api.FactSecurity CreateProxyItem(selroTo.Api.FactSecurity mi)
        {
            return new selroTo.ProxyObjects.FactSecurity(cube,this, mi);
        }

        /// <summary>
        /// Creates the rule in the wrapped collection with an explicit state and wraps the result
        /// in a new proxy.
        /// </summary>
        public selroTo.Api.FactSecurity NewItem(string name, string rule, selroTo.Api.FactDataState state)
        {
            return new selroTo.ProxyObjects.FactSecurity(cube,this, this.WrappedObject.NewItem(name, rule,  state));
        }
        /// <summary>
        /// Leaves the state choice to the wrapped collection's two-argument NewItem.
        /// </summary>
        public selroTo.Api.FactSecurity NewItem(string name, string rule)
        {
            return new selroTo.ProxyObjects.FactSecurity(cube, this, this.WrappedObject.NewItem(name, rule));
        }


        #region _FactSecurities Members

        void obneDor._FactSecurities.Add(obneDor._FactSecurity Item)
        {
            // The cast throws InvalidCastException unless the COM item also implements
            // selroTo.Api.FactSecurity.
            base.Add((selroTo.Api.FactSecurity)Item);
        }

        bool obneDor._FactSecurities.ContainsItem(obneDor._FactSecurity t)
        {
            return base.Contains((selroTo.Api.FactSecurity)t);
        }

        System.Collections.IEnumerator obneDor._FactSecurities.GetEnumerator()
        {
            return this.GetEnumerator(); 
        }

        int obneDor._FactSecurities.IndexOfItem(obneDor._FactSecurity t)
        {
            return base.IndexOf((selroTo.Api.FactSecurity)t);
        }

        /// <summary>
        /// Returns the item with the given id and its position through idx. A null result stays
        /// null after the cast.
        /// </summary>
        obneDor._FactSecurity obneDor._FactSecurities.ItemEx(string Id, out int idx)
        {
            return (obneDor._FactSecurity)base.ItemEx(Id, out idx);
        }

        void obneDor._FactSecurities.RemoveById(string Id)
        {
            base.RemoveAt(Id);
        }

        void obneDor._FactSecurities.RemoveByIndex(int nIndex)
        {
            base.RemoveAt(nIndex);
        }

        /// <summary>
        /// A failed lookup returns false with t null, since casting a null r yields null.
        /// </summary>
        bool obneDor._FactSecurities.TryGetValue(string Id, out obneDor._FactSecurity t)
        {
            selroTo.Api.FactSecurity r;
            bool rv = base.TryGetValue(Id, out r);
            t = (obneDor._FactSecurity)r;
            return rv;

        }

        obneDor._FactSecurity obneDor._FactSecurities.get_ItemById(string Id)
        {
            return (obneDor._FactSecurity)this[Id];
        }

        obneDor._FactSecurity obneDor._FactSecurities.get_ItemByIndex(int Index)
        {
            return (obneDor._FactSecurity)this[Index];
        }

        /// <summary>
        /// A string selects by id; any other value is converted with Convert.ToInt32 and used as an
        /// index. For example, 4.5 rounds to 4, 5.5 to 6, and null becomes 0.
        /// </summary>
        obneDor._FactSecurity obneDor._FactSecurities.get_Item(object identity)
        {
            if (identity is string)
                return (obneDor._FactSecurity)this[(string)identity];
            else
                return (obneDor._FactSecurity)this[Convert.ToInt32(identity)];
        } 
        

        /// <summary>
        /// Subscribing and unsubscribing are delegated to the base bind and revoke methods.
        /// </summary>
        public event obneDor.NotifyFactSecuritiesCollectionHandler OnAdd
        {
            add { base.Bind_OnAddComHandler(value); }
            remove { base.Revoke_OnAddComHandler(value); }
        }

        public event obneDor.NotifyFactSecuritiesCollectionHandler OnDelete
        {
            add { base.Bind_OnDeleteComHandler(value); }
            remove { base.Revoke_OnDeleteComHandler(value); }
        }

        /// <summary>
        /// The enum cast keeps the underlying number, so a COM state of value 1 becomes the Api
        /// state of value 1. The Api result is then cast back to the COM interface.
        /// </summary>
        public obneDor._FactSecurity NewItem(string Name, string Rule, obneDor.FactDataState State)
        {
            return (obneDor._FactSecurity)this.NewItem(Name, Rule,  (selroTo.Api.FactDataState)State);
        }

        #endregion

        #region Nested type: Thunk

        /// <summary>
        /// Adapter holding one COM handler; Function forwards the Api array to it, cast to the COM
        /// array type.
        /// </summary>
        private class Thunk
        {
            private readonly obneDor.NotifyFactSecuritiesCollectionHandler inner;

            public Thunk(obneDor.NotifyFactSecuritiesCollectionHandler h)
            {
                inner = h;
            }

            public void Function(selroTo.Api.FactSecuritiesArray items)
            {
                // Throws InvalidCastException if the array does not also implement
                // obneDor.FactSecuritiesArray.
                inner((obneDor.FactSecuritiesArray)items);
            }
        }

        #endregion 

    }
}
