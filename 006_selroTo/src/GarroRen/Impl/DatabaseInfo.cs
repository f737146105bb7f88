/*
 * Covers three collaborating types for databases on a server. DatabaseInfo is a lightweight record
 * of one database name on a server, and DatabasesInfo fills a list of them by asking a new proxy
 * for the server's database names, while forwarding load, create and unload requests to
 * Api.Factory.Servers. Databases holds the opened Database objects keyed by an id built from
 * provider, server, database name and user name. Its Open reuses and refreshes an entry with that
 * id, or creates one through the factory and subscribes to its OnClosed event. Closing a database
 * removes its entry, and an unload also removes the entries for the same database under other user
 * names and refreshes the server's listing. Removals keep the parallel list and map in step
 * through DecreaseMapIndexes.
 */
using System;
using System.Collections.Generic;
using selroTo.Api;
using selroTo.ProxyObjects;

namespace selroTo.GarroRen.Impl
{
    /// <summary>
    /// Id and Name are the same string, so two records for the same database name share an id.
    /// </summary>
    public class DatabaseInfo : NotifyObject, Api.DatabaseInfo, Identity
    {
        public DatabaseInfo()
        {
        }
        internal DatabaseInfo( Api.Server server, string name )
        {
            this.server = server;
            this.name = name;
        }
        public Api.Server Server {
            get { return server; }
        }
        public string Name {
            get { return name; }
        }
        public string Id {
            get { return name; }
        }
        public Api.MetaType MetaType {
            get { return Api.MetaType.Database; }
        }
        public DateTime LastUpdated {
            get {
                return m_lastUpdated;
            }
        }

        /// <summary>
        /// Always reports 0; assigned values are discarded.
        /// </summary>
        public uint InternalId {
            get {
                return 0;
            }
            set
            {
            }
        }
        #region Privates
        Api.Server server;
        string name;
        /// <summary>
        /// Set when the object is built and not changed afterwards, so LastUpdated reports the
        /// creation time.
        /// </summary>
        DateTime m_lastUpdated = DateTime.Now;
        #endregion
    }

    public class Databases: Api.MetaCollection<Api.Database>, Api.Databases
    {
        public Databases() {}

        /// <summary>
        /// Opens an existing database by name with no file, so isNewDb is false.
        /// </summary>
        public Api.Database Open( selroTo.Api.Provider provider, string strServer, string strDB, string strUserName, string strPassword )
        {
            return this.Open( provider, false, strServer, strDB, null, strUserName, strPassword );
        }
        /// <summary>
        /// The only entry point that passes isNewDb as true, so the factory creates the database
        /// rather than opening it.
        /// </summary>
        public Api.Database Create( selroTo.Api.Provider provider, string strServer, string strDB, string strFile, string strUserName, string strPassword )
        {
            return this.Open( provider, true, strServer, strDB, strFile, strUserName, strPassword );
        }
        /// <summary>
        /// Identifies the database by file alone: the name passed on is an empty string, and the
        /// lookup id is built with that empty name.
        /// </summary>
        public Api.Database Load( selroTo.Api.Provider provider, string strServer, string strFile, string strUserName, string strPassword )
        {
            return this.Open( provider, false, strServer, "", strFile, strUserName, strPassword );
        }
        /// <summary>
        /// The id built from provider, server, database name and user name is the lookup key. A hit
        /// refreshes and returns the existing object instead of opening a second connection. A miss
        /// creates one through the factory, subscribes to its OnClosed event and adds it.
        /// </summary>
        private Api.Database Open( selroTo.Api.Provider provider, bool isNewDb, string strServer, string strDB, string fileName, string strUserName, string strPassword )
        {
            Api.Database db;
            string strDBId = selroTo.Api.Factory.CreateDatabaseId
                                          ( provider,
                                            strServer,
                                            strDB,
                                            strUserName );

            if( TryGetValue( strDBId, out db ) ) {
                db.Refresh();
            } else {
                db = selroTo.Api.FactoryHelper.InstanceProvider.CreateDatabaseL1
                    ( provider, isNewDb, strServer, strDB, fileName, strUserName, strPassword );

                // A factory that returns null causes a NullReferenceException here, before
                // anything is added or subscribed.
                if( db == null ) {
                    throw new NullReferenceException();
                }

                // The subscription lets a later Close or Unload on the database itself remove it
                // from this collection.
                db.OnClosed += new Api.CloseDatabaseHandler( OnCloseDatabase );
                Add( db );
            }

            return db;
        }
        /// <summary>
        /// The flag is true after Close and false after Unload, matching how DB raises OnClosed.
        /// </summary>
        private void OnCloseDatabase( Api.Database db, bool isDisconnected )
        {
            // Runs for both close and unload, so the closed object always leaves the collection.
            this.Remove( db );

                Api.Provider nProvider;
                string strServer, strDB, strUserName;

                // Only after an unload: also removes the entries for the same database under every
                // user name, whose ids start with the id built with no user name, then refreshes the
                // server's database listing.
                if( ! isDisconnected && 
                    Api.Factory.TryToParseDatabaseId( db.Id, out nProvider, out strServer, out strDB, out strUserName ) ) {

                    string strDBId = Api.Factory
                                              .CreateDatabaseId( nProvider, strServer, strDB, null );
                    
                    // n advances only when nothing was removed, because RemoveAt shifts the
                    // following entries down into slot n. Example: with list [X, Y, Z] where only
                    // Y matches, Y is removed at 1, Z moves to 1 and its stored map index drops
                    // from 2 to 1, and the loop checks slot 1 again.
                    for( int n = 0; n < this.m_list.Count; ) {
                        if( this.m_list[n].Id.StartsWith( strDBId, StringComparison.Ordinal ) ) {
                            m_map.Remove( this.m_list[n].Id );
                            m_list.RemoveAt( n );
                            this.DecreaseMapIndexes( n );
                        } else {
                            n++;
                        }
                    }
                    Api.Server server;
                    // The server is looked up by the name parsed from the id; if none is
                    // registered under that name, no refresh happens.
                    if( Api.Factory.Servers.TryGetValue( strServer, out server ) ) {
                        server.Refresh();
                    }
                }
        }
        /// <summary>
        /// Removes the entry from the map and from the first list slot with that id before closing
        /// the database, so the collection no longer holds it when OnClosed fires. An unknown id
        /// does nothing.
        /// </summary>
        public void Close( string id )
        {
            Api.Database db;
            if( this.TryGetValue( id, out db ) ) {

                m_map.Remove( id );
                for( int n = 0; n < m_list.Count; ++n ) {
                    if( string.Compare( this.m_list[n].Id, id ) == 0 ) {
                        m_list.RemoveAt( n );
                        DecreaseMapIndexes( n );
                        break;
                    }
                }

                db.Close();
            }
        }

        public void Refresh()
        { }
        /// <summary>
        /// After a list removal at position threshold, every stored index at or above it moves down
        /// by one. Example: removing slot 2 turns stored indexes 3 and 4 into 2 and 3. Changing
        /// tag.idx through the foreach variable compiles only because Tag is a reference type, so
        /// the map entries themselves change.
        /// </summary>
        protected void DecreaseMapIndexes( int threshold )
        {
            foreach( Api.MetaCollection<Api.Database>.Tag tag in m_map.Values ) {
                if( tag.idx >= threshold ) {
                    --tag.idx;
                }
            }
        }
       
        #region Api.ICollectionDescription Members

        public string ContainingElementKind {
            get { return Localization.DATABASE; }
        }

        public string TargetCollectionKind {
            get { return Localization.DATABASES; }
        }

        #endregion

        #region INotifyCollection Members

        event NotifyCollectionHandler<DatabasesArray> INotifyCollection<DatabasesArray>.OnAdd {
            add { 
                throw new NotImplementedException(); 
            }
            remove { 
                throw new NotImplementedException(); 
            }
        }

        event NotifyCollectionHandler<DatabasesArray> INotifyCollection<DatabasesArray>.OnDelete {
            add {
                throw new NotImplementedException(); 
            }
            remove {
                throw new NotImplementedException(); 
            }
        }

        event NotifyCollectionHandler INotifyCollection.OnAdd {
            add { throw new Exception( "The method or operation is not implemented." ); }
            remove { throw new Exception( "The method or operation is not implemented." ); }
        }

        event NotifyCollectionHandler INotifyCollection.OnDelete {
            add { throw new Exception( "The method or operation is not implemented." ); }
            remove { throw new Exception( "The method or operation is not implemented." ); }
        }

        #endregion
    }

    class DatabasesInfo: ResettableMetaCollection<Api.DatabaseInfo,DatabaseInfo,Api.DatabasesInfoArray>, Api.DatabasesInfo
    {
        selroTo.Api.Server server;
        public DatabasesInfo( Server server ) 
            : base( null )
        {
            this.server = server;
        }

        /// <summary>
        /// Each loaded DatabaseInfo is returned as the collection's element as is, without
        /// wrapping.
        /// </summary>
        protected override Api.DatabaseInfo CreateObject( DatabaseInfo m ) 
        { 
            return m; 
        }

        /// <summary>
        /// Forwards to the factory with this server's provider and full host name and returns
        /// whatever LoadDatabase returns.
        /// </summary>
        public string Load( string pathToDB, string strUserName, string strPassword )
        {
            return Api.Factory.Servers.LoadDatabase( this.server.Provider, 
                                                     this.server.FullHost, 
                                                     pathToDB, 
                                                     strUserName, 
                                                     strPassword );

        }

        public void Create( string strDatabaseName, string strPathToDB, string strUserName, string strPassword )
        {
            Api.Factory.Servers.CreateDatabase( this.server.Provider, 
                                                this.server.FullHost,
                                                strDatabaseName, 
                                                strPathToDB, 
                                                strUserName, 
                                                strPassword );
        }
        
        /// <summary>
        /// Unloads without credentials by passing empty user name and password.
        /// </summary>
        public void Unload( string dbName )
        { 
            this.Unload( dbName, string.Empty, string.Empty );
        }
        public void Unload( string strDatabaseName, string strUserName, string strPassword )
        {
            Api.Factory.Servers.UnloadDatabase( this.server.Provider, 
                                                this.server.FullHost, 
                                                strDatabaseName, 
                                                strUserName, 
                                                strPassword );
        }
        #region ResettableMetaCollection<DatabasesInfoArray,DatabasesInfo> Members

        public override string ContainingElementKind {
            get { return Localization.DATABASE_INFO; }
        }

        public override string TargetCollectionKind {
            get { return Localization.DATABASES_INFO; }
        }

        /// <summary>
        /// Uses a fresh proxy instance rather than an open database connection, so listing works
        /// before any database is opened. Creates one DatabaseInfo per returned name, in the order
        /// the server gives them.
        /// </summary>
        protected override System.Collections.Generic.ICollection<DatabaseInfo> LoadObjectsMeta()
        {
            List<DatabaseInfo> retVal = new List<DatabaseInfo>();

            string[] arrDBs = selroToConnection.CreateProxyInstance().GetDatabaseNames( this.server.FullHost );
            foreach( string arrDB in arrDBs ) {
                retVal.Add( new DatabaseInfo( this.server, arrDB ) );
            }

            return retVal;
        }

        #endregion
    }
}
