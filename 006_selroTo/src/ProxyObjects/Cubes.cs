/*
 * Wraps a server-side cube collection in a proxy that works both through the selroTo API interface
 * and through a COM interface, casting between the two type families at each call. New and cached
 * items are wrapped in Cube proxies that share the owning Database proxy and this collection.
 * Removal goes to the wrapped collection first, and only then drops the item from the proxy's own
 * map and raises the deletion notice. The nested Thunk adapts COM event handlers to the API
 * handler type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using OM = selroTo.Api;
using TH = obneDor;
using AR = selroTo.Arrays;
using AO = selroTo.Ado;
namespace selroTo.ProxyObjects
{
    /// <summary>
    /// Database is set only by the two-argument constructor. Database.Cubes builds this object once
    /// and afterwards only swaps WrappedObject, so Database stays the same for the life of the
    /// proxy.
    /// </summary>
    [
    ComSourceInterfaces(typeof(TH._CubesEvents)),
    ComVisible(true), ComDefaultInterface(typeof(TH._Cubes))
    ]
    public class Cubes :
        ProxyMetaCollection<Cube, AR.CubesArray, OM.Cubes, OM.CubesArray, TH.NotifyCubesCollectionHandler, OM.Cube>,
        OM.Cubes, TH._Cubes
    {
        /// <summary>
        /// Refrense to the proxy object
        /// </summary>
        private Database Database;


        /// <summary>
        /// Leaves Database null, so any Cube proxy this instance creates through NewItem or
        /// CreateProxyItem receives a null Database.
        /// </summary>
        public Cubes()
        {
        }

        /// <summary>
        /// Construct new proxy collection.
        /// </summary>
        /// <param name="Database">referense to database (connection) proxy.</param>
        /// <param name="cubes">wrapped object.</param>
        public Cubes(Database Database, OM.Cubes cubes)
            : base(cubes)
        {
            this.Database = Database;
        }

        /// <summary>
        /// Re-exposes the base wrapped object as OM.Cubes with an internal setter. Database.Cubes
        /// uses that setter to rebind this proxy to a fresh server collection instead of building a
        /// new proxy.
        /// </summary>
        internal new OM.Cubes WrappedObject
        {
            get
            {
                return base.WrappedObject;
            }
            set
            {
                base.WrappedObject = value;
            }
        }

        #region OM.Cubes Members

        /// <summary>
        /// The cube is created on the wrapped collection, and the raw cube it returns is wrapped in
        /// a new Cube proxy tied to this collection and its Database.
        /// </summary>
        public OM.Cube NewItem(string name, OM.CubeType type)
        {
            return new Cube(Database, this, WrappedObject.NewItem(name, type));
        }

        /// <summary>
        /// Remove the cube from cubes collection.
        /// </summary>
        /// <param name="identity">cube identification index.</param>
        /// <param name="deleteAllSlices">delete all slices in cube if cube has its own slices.</param>
        public void Remove(object identity, bool deleteAllSlices)
        {
            try
            {
                WrappedObject.Remove(identity, deleteAllSlices);
            }
            catch
            {
                throw;
            }
            // Reached only after the wrapped removal succeeded; if that call throws, the proxy map
            // and listeners are left untouched. identity is read three ways: an int is a position,
            // a string is an id, and anything else must be a Cube proxy or the cast throws
            // InvalidCastException. The int and string cases look the item up in the proxy's own
            // metaItems, so it is still found there after the server removal.
            if (identity is int)
            {
                var item = ((Cube)metaItems[(int)identity]);

                metaItems.RemoveFromMap(item.Id);
                NotifyAboutDeletedMeta(item);
            }
            else
            {
                if (identity is string)
                {
                    var item = ((Cube)metaItems[(string)identity]);

                    metaItems.RemoveFromMap(item.Id);
                    NotifyAboutDeletedMeta(item);
                }
                else
                {
                    metaItems.RemoveFromMap(((Cube)identity).Id);
                    NotifyAboutDeletedMeta(((Cube)identity));
                }
            }
        }
        #endregion

        #region TH._Cubes Members

        bool TH._Cubes.ContainsItem(TH._Cube t)
        {
            return this.Contains((OM.Cube)t);
        }

        int TH._Cubes.IndexOfItem(TH._Cube t)
        {
            return this.IndexOf((OM.Cube)t);
        }

        TH._Cube TH._Cubes.ItemEx(string Id, out int idx)
        {
            return (TH._Cube)this.ItemEx(Id, out idx);
        }

        bool TH._Cubes.TryGetValue(string Id, out TH._Cube t)
        {
            OM.Cube tmp;
            bool b = this.TryGetValue(Id, out tmp);
            t = (TH._Cube)tmp;
            return b;
        }

        TH._Cube TH._Cubes.get_ItemById(string Id)
        {
            return (TH._Cube)this[Id];
        }

        TH._Cube TH._Cubes.get_ItemByIndex(int Index)
        {
            return (TH._Cube)this[Index];
        }

        /// <summary>
        /// A string is always treated as an id. Any other value goes through Convert.ToInt32, so a
        /// short 3 and a double 3.0 both select index 3, and 2.5 rounds to index 2.
        /// </summary>
        TH._Cube TH._Cubes.get_Item(object identity)
        {
            if (identity is string)
                return ((TH._Cubes)this).get_ItemById((string)identity);
            else
                return ((TH._Cubes)this).get_ItemByIndex(Convert.ToInt32(identity));
        }

        System.Collections.IEnumerator TH._Cubes.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Both events hand the COM delegate to the base bind and revoke methods rather than
        /// storing it in this class.
        /// </summary>
        public event TH.NotifyCubesCollectionHandler OnAdd
        {
            add
            {
                base.Bind_OnAddComHandler(value);
            }
            remove
            {
                base.Revoke_OnAddComHandler(value);
            }
        }

        public event TH.NotifyCubesCollectionHandler OnDelete
        {
            add
            {
                base.Bind_OnDeleteComHandler(value);
            }
            remove
            {
                base.Revoke_OnDeleteComHandler(value);
            }
        }

        /// <summary>
        /// Remove cube from Cubes collection.
        /// </summary>
        /// <param name="identity">identifier of cube to remove.</param>
        /// <param name="deleteAllSlices">delete all slices in cube if cube has its slices.</param>
        public void RemoveEx(object identity, bool deleteAllSlices)
        {
            this.Remove(identity, deleteAllSlices);
        }

        void TH._Cubes.Add(TH._Cube Item)
        {
            this.Add((OM.Cube)Item);
        }

        TH._Cube TH._Cubes.NewItem(string Name, TH.CubeType CubeType)
        {
            return (TH._Cube)NewItem(Name, (OM.CubeType)CubeType);
        }

        /// <summary>
        /// Both COM removals call RemoveAt, so they take no deleteAllSlices flag.
        /// </summary>
        void TH._Cubes.RemoveById(string nIndex)
        {
            RemoveAt(nIndex);
        }

        void TH._Cubes.RemoveByIndex(int nIndex)
        {
            RemoveAt(nIndex);
        }

        /// <summary>
        /// Wrapper function.
        /// </summary>
        /// <returns>Thunk objects.</returns>
        protected override OM.NotifyCollectionHandler<OM.CubesArray> CreateThunk(TH.NotifyCubesCollectionHandler h)
        {
            // Each handler gets its own Thunk, and the returned delegate is bound to that Thunk's
            // Function.
            return new Thunk(h).Function;
        }

        /// <summary>
        /// Construct and return a new proxy object (the Proxy desing patter).
        /// </summary>
        /// <param name="cube"> object to be wrapped into the proxy object.</param>
        /// <returns>proxy object.</returns>
        protected override OM.Cube CreateProxyItem(OM.Cube cube)
        {
            return new Cube(Database, this, cube);
        }

        /// <summary>
        /// Private class to wrap non compatible noifier.
        /// </summary>
        private class Thunk
        {
            /// <summary>
            /// The COM handler being adapted. Function casts the API array to TH.CubesArray before
            /// calling it, which throws InvalidCastException if the array object does not implement
            /// that interface.
            /// </summary>
            TH.NotifyCubesCollectionHandler inner;
            public Thunk(TH.NotifyCubesCollectionHandler h)
            {
                inner = h;
            }
            public void Function(selroTo.Api.CubesArray items)
            {
                inner((TH.CubesArray)items);
            }
        }
    }
}
