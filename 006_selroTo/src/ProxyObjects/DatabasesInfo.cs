/*
 * Read-only proxy collection over a server's database-info list, usable through the selroTo API
 * and through a COM interface. Load, Create and the Unload overloads pass straight to the wrapped
 * collection, and nothing here updates the proxy's cached items afterwards. Items are wrapped in
 * DatabaseInfo proxies that carry the server proxy. The nested Thunk adapts COM collection
 * handlers to the API handler type.
 */
using System;
using System.Collections.Generic;

using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using OM = selroTo.Api;
using TH = obneDor;
using AR = selroTo.Arrays;
using AO = selroTo.Ado;
using selroTo;

namespace selroTo.ProxyObjects
{
    [ComVisible(true), ComDefaultInterface(typeof(TH._DatabasesInfo)), ComSourceInterfaces(typeof(TH._DatabasesInfoEvents))]
    public class DatabasesInfo :
        ReadOnlyProxyMetaCollection<DatabaseInfo, AR.DatabasesInfoArray, OM.DatabasesInfo, OM.DatabasesInfoArray, TH.NotifyDatabasesInfoCollectionHandler, OM.DatabaseInfo>
        , OM.DatabasesInfo, TH._DatabasesInfo
    {
        private Server server;

        /// <summary>
        /// Leaves server null; CreateProxyItem then passes that null into the DatabaseInfo
        /// constructor.
        /// </summary>
        public DatabasesInfo()
        { }

        /// <summary>
        /// Construct proxy Databases Info object.
        /// </summary>
        /// <param name="server">reference to server proxy object.</param>
        /// <param name="dbsInfo">object to be wrapped into this proxy object.</param>
        public DatabasesInfo(Server server, OM.DatabasesInfo dbsInfo)
            : base(dbsInfo)
        {
            this.server = server;
        }

        #region _DatabasesInfo Members

        /// <summary>
        /// Returns whatever string the wrapped Load returns; the proxy adds no check of the
        /// arguments.
        /// </summary>
        public string Load(string pathToDB, string strUserName, string strPassword)
        {
            return WrappedObject.Load(pathToDB, strUserName, strPassword);
        }
        public void Create(string strDatabaseName, string strPathToDB, string strUserName, string strPassword)
        {
            WrappedObject.Create(strDatabaseName, strPathToDB, strUserName, strPassword);
        }
        /// <summary>
        /// There are two Unload overloads: one takes an id, the other a name with credentials. The
        /// COM interface reaches the second one through Unload2.
        /// </summary>
        public void Unload(string id)
        {
            WrappedObject.Unload(id);
        }

        public void Unload(string strDatabaseName, string strUserName, string strPassword)
        {
            WrappedObject.Unload(strDatabaseName, strUserName, strPassword);
        }
        #endregion

        #region proxy members

        /// <summary>
        /// Wrapper function.
        /// </summary>
        /// <returns>thunk object.</returns>
        protected override OM.NotifyCollectionHandler<OM.DatabasesInfoArray> CreateThunk(TH.NotifyDatabasesInfoCollectionHandler h)
        {
            return new Thunk(h).Function;
        }

        /// <summary>
        /// Construct a proxy object (Proxy design pattern).
        /// </summary>
        /// <param name="dbi">object to be wrapped into the proxy object.</param>
        /// <returns>proxy object.</returns>
        protected override OM.DatabaseInfo CreateProxyItem(OM.DatabaseInfo dbi)
        {
            // Every item shares this collection's server proxy and takes this collection as its
            // parent.
            return new DatabaseInfo(server, this, dbi);
        }
        #endregion

        #region TH._DatabasesInfo Members

        /// <summary>
        /// The cast targets the DatabaseInfo proxy class, not an interface, so a COM object of any
        /// other class throws InvalidCastException here.
        /// </summary>
        bool TH._DatabasesInfo.ContainsItem(TH._DatabaseInfo t)
        {
            return this.Contains((DatabaseInfo)t);
        }

        int TH._DatabasesInfo.IndexOfItem(TH._DatabaseInfo t)
        {
            return this.IndexOf((DatabaseInfo)t);
        }

        TH._DatabaseInfo TH._DatabasesInfo.ItemEx(string Id, out int idx)
        {
            return (TH._DatabaseInfo)this.ItemEx(Id, out idx);
        }

        bool TH._DatabasesInfo.TryGetValue(string Id, out TH._DatabaseInfo t)
        {
            OM.DatabaseInfo tmp;
            bool b = this.TryGetValue(Id, out tmp);
            t = (TH._DatabaseInfo)tmp;
            return b;

        }

        TH._DatabaseInfo TH._DatabasesInfo.get_ItemById(string Id)
        {
            return (TH._DatabaseInfo)this[Id];
        }

        TH._DatabaseInfo TH._DatabasesInfo.get_ItemByIndex(int Index)
        {
            return (TH._DatabaseInfo)this[Index];
        }

        /// <summary>
        /// Unlike the Cubes getter, this indexes the collection directly. A string is an id, and
        /// anything else is converted with Convert.ToInt32, so 1.0 selects index 1.
        /// </summary>
        TH._DatabaseInfo TH._DatabasesInfo.get_Item(object identity)
        {
            if (identity is string)
                return (TH._DatabaseInfo)this[(string)identity];
            else
                return (TH._DatabaseInfo)this[Convert.ToInt32(identity)];
        }


        System.Collections.IEnumerator TH._DatabasesInfo.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion

        #region _DatabasesInfo Members

        /// <summary>
        /// Gives the three-argument Unload its own name on the COM interface.
        /// </summary>
        void TH._DatabasesInfo.Unload2(string strDatabaseName, string strUserName, string strPassword)
        {
            Unload(strDatabaseName, strUserName, strPassword);
        }

        #endregion

        /// <summary>
        /// Private class for wrap non compatible Thunk objects notifiers.
        /// </summary>
        private class Thunk
        {
            /// <summary>
            /// Function casts each API array to TH.DatabasesInfoArray before calling this handler;
            /// an array that does not implement that interface throws InvalidCastException.
            /// </summary>
            TH.NotifyDatabasesInfoCollectionHandler inner;
            public Thunk(TH.NotifyDatabasesInfoCollectionHandler h)
            {
                inner = h;
            }
            public void Function(selroTo.Api.DatabasesInfoArray items)
            {
                inner((TH.DatabasesInfoArray)items);
            }
        }
    }
}
