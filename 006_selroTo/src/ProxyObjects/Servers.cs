/*
 * Proxy collection of servers. It wraps a GarroRen Impl Servers collection, reachable as
 * L1Collection, and keeps its own proxy items, each made by
 * FactoryHelper.InstanceProvider.CreateServerL2 around an item of the wrapped collection. An
 * addition goes to the wrapped collection first; the new proxy is then registered in the inherited
 * metaItems map, and a one-item ServersArray is announced through NotifyAboutNewMeta. Database
 * operations pass straight to the wrapped collection. The obneDor members map COM calls onto the
 * same Api members, casting arguments and results through object between the COM and Api
 * interfaces.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using selroTo.Api;
using System.Runtime.InteropServices;
using selroTo.GarroRen.Impl;

namespace selroTo.ProxyObjects {
	[ComVisible(true)]
    [ComSourceInterfaces(typeof(obneDor._ServersEvents))]
    
    [ComDefaultInterface(typeof(obneDor._Servers))]

    public class Servers: ProxyMetaCollection<Server, selroTo.Arrays.ServersArray, Api.Servers, Api.ServersArray, obneDor.NotifyServersCollectionHandler, Api.Server>, Api.Servers, obneDor._MetaCollection, obneDor._Servers, Api.FactoryHelper.IL1CollectionAccessor<Api.Server> {

		
		/// <summary>
		/// Each instance passes a newly created Impl Servers collection to the base as its wrapped
		/// object.
		/// </summary>
		public Servers()
            : base( new selroTo.GarroRen.Impl.Servers() ) {

		}

        /// <summary>
        /// Adapts a COM-side NotifyServersCollectionHandler to the Api NotifyCollectionHandler
        /// delegate type the base class uses. The returned delegate's target is the Thunk, which
        /// keeps the COM handler reachable for as long as the delegate is.
        /// </summary>
        private class Thunk {
            private obneDor.NotifyServersCollectionHandler inner;

            public Thunk(obneDor.NotifyServersCollectionHandler h ) {
                inner = h;
            }
            /// <summary>
            /// The cast assumes the array passed here is also a obneDor.ServersArray; any other
            /// implementation throws InvalidCastException inside the notification.
            /// </summary>
            public void Function(Api.ServersArray items){
                inner((obneDor.ServersArray)items);
            }

        }

        protected override selroTo.Api.NotifyCollectionHandler<ServersArray> CreateThunk(obneDor.NotifyServersCollectionHandler h ) {
            
            // Each call builds a new Thunk. Delegate equality compares targets, so a delegate made
            // on a later call for the same handler is not equal to this one.
            return new selroTo.Api.NotifyCollectionHandler<ServersArray>(new Thunk( h ).Function);
             
        }

        protected override selroTo.Api.Server CreateProxyItem( selroTo.Api.Server mi ) {
            // Wraps an item of the wrapped collection as an L2 server, passing that item's own
            // Provider and this collection as owner.
            return selroTo.Api.FactoryHelper.InstanceProvider.CreateServerL2( mi.Provider, this, mi );
        }
		#region Servers Members

		/// <summary>
		/// Only the wrapped collection is called here; no proxy item is added and no notification
		/// is raised.
		/// </summary>
		public string LoadDatabase( selroTo.Api.Provider provider, string fullHost, string pathToDB, string strUserName, string strPassword) {

            return WrappedObject.LoadDatabase( provider, fullHost, pathToDB, strUserName, strPassword ) ;

		}

		public void CreateDatabase( selroTo.Api.Provider provider, string fullHost, string strDatabaseName , string strPathToDB, string strUserName, string strPassword) {
			
			WrappedObject.CreateDatabase( provider, fullHost, strDatabaseName, strPathToDB, strUserName, strPassword );
		}

		public void UnloadDatabase( selroTo.Api.Provider provider, string fullHost, string strDatabaseName, string strUserName, string strPassword) {
			WrappedObject.UnloadDatabase( provider, fullHost, strDatabaseName, strUserName, strPassword ) ;
		}

		/// <summary>
		/// Looks up by the id that Factory.CreateServerId builds from provider and host. When that
		/// id is already present, the existing entry is returned and no notification fires.
		/// </summary>
		public selroTo.Api.Server Add( selroTo.Api.Provider provider,  string fullHostName) {
            selroTo.Api.Server aResult;
            string s = Api.Factory.CreateServerId(provider, fullHostName );
            if (false == TryGetValue(s, out aResult))
            {

                // The wrapped collection adds its own server first, and the L2 proxy wraps that
                // result.
                aResult = selroTo.Api.FactoryHelper.InstanceProvider.CreateServerL2( provider, this, WrappedObject.Add(provider, fullHostName ));

                metaItems.AddToMap(aResult );
                // The concrete Arrays.ServersArray also implements obneDor.ServersArray, which the
                // Thunk's cast needs when the notification reaches a COM handler.
                selroTo.Arrays.ServersArray new_items = new selroTo.Arrays.ServersArray();
                new_items.Add(aResult);
                NotifyAboutNewMeta(new_items); 
            }
            return aResult;
		}

		/// <summary>
		/// The id is parsed only when no server with it exists. A known id is returned without
		/// parsing, and an unknown id that TryToParseServerId rejects throws ArgumentException
		/// before the wrapped collection is touched.
		/// </summary>
		public selroTo.Api.Server Add( string serverId ) {
            selroTo.Api.Server aResult;
            if (false == TryGetValue(serverId, out aResult ))
            {
                selroTo.Api.Provider provider;
                string host;
                if (false == Api.Factory.TryToParseServerId(serverId, out provider, out host ))
                {
                    throw new System.ArgumentException();
                }
                aResult = selroTo.Api.FactoryHelper.InstanceProvider.CreateServerL2( provider, this, WrappedObject.Add( provider, host ) );
                metaItems.AddToMap( aResult );
                selroTo.Arrays.ServersArray new_items = new selroTo.Arrays.ServersArray();
                new_items.Add( aResult );
                NotifyAboutNewMeta( new_items );

            }
            return aResult;
		}

        /// <summary>
        /// Adding a ready-made server object is refused; servers enter only through the
        /// provider-and-host or id overloads above.
        /// </summary>
        public override void  Add(Api.Server item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The wrapped collection is refreshed first, so the inherited Discard and Synchronize
        /// calls that follow run after its refresh.
        /// </summary>
        public void Refresh()
        {

            WrappedObject.Refresh();
            Discard();
            
            Synchronize();

        }

        #endregion

        #region L1 accessor

        /// <summary>
        /// Exposes the wrapped collection object itself, not a copy.
        /// </summary>
        public Api.IMetaCollection<Api.Server> L1Collection {
            get {
                return WrappedObject;
            }
        }

        #endregion

        #region obneDor._Servers Members
        
        
        /// <summary>
        /// COM arguments are cast through object to selroTo.ProxyObjects.Server; any other object
        /// throws InvalidCastException before the search.
        /// </summary>
        bool obneDor._Servers.ContainsItem( obneDor._Server t ) {
            return Contains( (selroTo.ProxyObjects.Server)(object)t );
        }

        bool obneDor._MetaCollection.ContainsItem( obneDor._Meta t ) {
            return Contains( (selroTo.ProxyObjects.Server)(object)t );
        }

        int obneDor._Servers.IndexOfItem( obneDor._Server t ) {
            return IndexOf( (selroTo.ProxyObjects.Server)(object)t );
        }

        int obneDor._MetaCollection.IndexOfItem( obneDor._Meta t ) {
            return IndexOf( (selroTo.ProxyObjects.Server)(object)t );
        }

        /// <summary>
        /// Both ItemEx variants forward to the inherited ItemEx, which fills idx; only the returned
        /// item is recast for COM.
        /// </summary>
        obneDor._Server obneDor._Servers.ItemEx( string Id, out int idx ) {
            return (obneDor._Server)(object)ItemEx( Id, out idx );
        }

        obneDor._Meta obneDor._MetaCollection.ItemEx( string Id, out int idx ) {
            return (obneDor._Meta)(object)ItemEx( Id, out idx );
        }

        bool obneDor._Servers.TryGetValue( string Id, out obneDor._Server t ) {
            Api.Server x;
            bool retval = TryGetValue(Id, out x);
            t = (obneDor._Server)(object)x;
            return retval;
        }

        bool obneDor._MetaCollection.TryGetValue( string Id, out obneDor._Meta t ) {
            Api.Server x;
            bool retval = TryGetValue(Id, out x);
            t = (obneDor._Meta)(object)x;
            return retval;
        }

        obneDor._Server obneDor._Servers.get_ItemById( string Id ) {
            return (obneDor._Server)(object)this[Id];
        }

        obneDor._Meta obneDor._MetaCollection.get_ItemById( string Id ) {
            return (obneDor._Meta)(object)this[Id];
        }

        obneDor._Server obneDor._Servers.get_ItemByIndex( int Index ) {
            return (obneDor._Server)(object)this[Index];
        }

        obneDor._Meta obneDor._MetaCollection.get_ItemByIndex( int Index ) {
            return (obneDor._Meta)(object)this[Index];
        }

        /// <summary>
        /// A string identity is looked up by id; anything else goes through Convert.ToInt32 and is
        /// used as an index. For example, a boxed 2.0 reads index 2, 2.5 rounds to even and also
        /// reads 2, and a null identity converts to 0 and reads the first item.
        /// </summary>
        obneDor._Server obneDor._Servers.get_Item( object identity ) {
            if ( identity is string )
                return (obneDor._Server)(object)this[(string)identity];
            return (obneDor._Server)(object)this[ Convert.ToInt32( identity ) ];
        }

        obneDor._Meta obneDor._MetaCollection.get_Item( object identity ) {
            if ( identity is string )
                return (obneDor._Meta)(object)this[(string)identity];
            return (obneDor._Meta)(object)this[Convert.ToInt32(identity)];
        }

        IEnumerator obneDor._Servers.GetEnumerator() {
            return GetEnumerator();
        }

        IEnumerator obneDor._MetaCollection.GetEnumerator() {
            return GetEnumerator();
        }

        void obneDor._Servers.Add( obneDor._Server Item ) {
            Add( (Server)(object)Item );
        }

        obneDor._Server obneDor._Servers.AddNewServerById( string serverId ) {
            return (obneDor._Server)(object)Add( serverId );
        }

        /// <summary>
        /// The identity object is forwarded unchanged to the inherited Remove.
        /// </summary>
        void obneDor._Servers.Remove( object identity ) {
            Remove( identity );
        }

        /// <summary>
        /// The string argument selects the string overload of the inherited RemoveAt.
        /// </summary>
        void obneDor._Servers.RemoveById( string nIndex ) {
            RemoveAt( nIndex );
        }

        void obneDor._Servers.RemoveByIndex( int nIndex ) {
            RemoveAt( nIndex );
        }

        /// <summary>
        /// The COM Provider enum is converted by its numeric value, so both enums must keep the
        /// same number for each provider.
        /// </summary>
        obneDor._Server obneDor._Servers.AddNewServer( obneDor.Provider provider, string id ) {
            return (obneDor._Server)(object)Add( (Api.Provider)(int)provider, id );
        }

        /// <summary>
        /// Same numeric Provider conversion, then the Api LoadDatabase above, which passes through
        /// to the wrapped collection.
        /// </summary>
        string obneDor._Servers.LoadDatabase( obneDor.Provider provider, string fullHost, string pathToDB, string strUserName, string strPassword ) {
            return LoadDatabase( (Api.Provider)(int)provider, fullHost, pathToDB, strUserName, strPassword );
        }

        void obneDor._Servers.CreateDatabase( obneDor.Provider provider, string fullHost, string strDatabaseName, string strPathToDB, string strUserName, string strPassword ) {
            CreateDatabase( (Api.Provider)(int)provider, fullHost, strDatabaseName, strPathToDB, strUserName, strPassword );
        }

        void obneDor._Servers.UnloadDatabase( obneDor.Provider provider, string fullHost, string strDatabaseName, string strUserName, string strPassword ) {
            UnloadDatabase( (Api.Provider)(int)provider, fullHost, strDatabaseName, strUserName, strPassword );
        }

        #endregion

    }
}
