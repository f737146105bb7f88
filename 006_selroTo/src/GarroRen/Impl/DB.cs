/*
 * Represents one opened database and forwards nearly every operation to the Proxy of its
 * connection, which is cast to selroToConnection on each call. The connection field is the only
 * marker of being open: Close and Unload ask the server to disconnect or unload, then clear the
 * field and raise OnClosed with true or false so an owning collection can tell the two apart.
 * Disconnect and Dispose also end the connection, and after any of these the forwarding members
 * can no longer reach a proxy. Reset, which Refresh also calls, discards the cached cube and
 * dimension collections and then makes sure the connection is up again. The public constructor
 * builds and connects a new connection and computes the database id and name from the arguments.
 */
using System;

namespace selroTo.GarroRen.Impl
{
    internal class DB : ResettableObject, Api.Database
    {
        /// <summary>
        /// Unlike a dimension inside a cube, a database has no parent to stamp, so only its own
        /// timestamp is updated on a change to true.
        /// </summary>
        public override bool IsModified {
            get {
                return m_nIsModified;
            }
            set {
                m_nIsModified = value;
                if( m_nIsModified ) {
                    UpdateTimestamp();
                }
            }
        }
        public void Dispose()
        {
            this.Close();
        }
        public event Api.CloseDatabaseHandler OnClosed;
        /// <summary>
        /// Becomes false once Close, Unload or Disconnect has set the connection field to null.
        /// </summary>
        public bool IsConnected {
            get {
                return( m_connection != null );
            }
        }
        public Api.Connection Connection { get { return m_connection; } }
        public DatabaseCubes Cubes { get { return m_Cubes; } }
        Api.Cubes Api.Database.Cubes { get { return this.Cubes; } }
        public DatabaseDimensions Dimensions { get { return m_Dimensions; } }
        Api.Dimensions Api.Database.Dimensions { get { return this.Dimensions; } }
        /// <summary>
        /// Does nothing when already closed. The finally block clears the connection and raises
        /// OnClosed with true even if the proxy's Disconnect throws; the exception still propagates
        /// after the handlers have run.
        /// </summary>
        public void Close()
        {
            if( IsConnected ) {
                try {
                    ( (selroToConnection)Connection ).Proxy.Disconnect();
                } finally {
                    m_connection = null;
                    if( this.OnClosed != null ) {
                        this.OnClosed( this, true );
                    }
                }
            }
        }
        /// <summary>
        /// Same shape as Close, but the server is asked to unload the database and OnClosed
        /// receives false. The Databases collection reacts to false by also dropping every entry
        /// for this database under other user names.
        /// </summary>
        public void Unload()
        {
            if( IsConnected ) {
                try {
                    ( (selroToConnection)Connection ).Proxy.Unload();
                } finally {
                    m_connection = null;
                    if( this.OnClosed != null ) {
                        this.OnClosed( this, false );
                    }
                }
            }
        }
        /// <summary>
        /// Like the other forwarding members, this needs a live connection. After the connection
        /// field has been cleared, the cast yields null and reading Proxy throws
        /// NullReferenceException.
        /// </summary>
        public void Backup()
        {
            ( (selroToConnection)Connection ).Proxy.Backup();
        }
        /// <summary>
        /// Refreshing drops all cached metadata, so cubes and dimensions are loaded again on next
        /// access.
        /// </summary>
        public void Refresh() { this.Reset(); }
        public void Save()
        {
            ( (selroToConnection)Connection ).Proxy.Save();
        }
        public void ResetServerCache()
        {
            ( (selroToConnection)Connection ).Proxy.ResetServerCache();
        }
        public bool CancelTransaction() { return ((selroToConnection)Connection).Proxy.CancelTransaction(); }
        public bool CommitTransaction() { return ((selroToConnection)Connection).Proxy.CommitTransaction(); }
        /// <summary>
        /// The value is cached on this object and starts as false. The proxy is called only when
        /// the new value differs, so setting false before any true never reaches the server.
        /// </summary>
        public bool LogTransaction {
            get {
                return this.logTransaction;
            }
            set {
                if( value != logTransaction ) {
                    logTransaction = value;
                    ((selroToConnection)Connection).Proxy.SetTransactionLogging( Name, this.logTransaction );
                }
            }
        }
        /// <summary>
        /// The lists are requested for this database's Name and returned through the out parameters
        /// unchanged.
        /// </summary>
        public void GetTransactionLogLists( out string[] Cubes, out string[] Users )
        {
            ( (selroToConnection)Connection ).Proxy.GetTransactionLogLists( this.Name, out Cubes, out Users );
        }
        public bool StartTransaction() { return ( (selroToConnection)Connection ).Proxy.StartTransaction(); }
        /// <summary>
        /// Same caching rule as LogTransaction: the server is told only when the flag actually
        /// changes.
        /// </summary>
        public bool AllowReservedCharacters {
            get {
                return this.allowReservedCharacters;
            }
            set {
                if( allowReservedCharacters != value ) {
                    allowReservedCharacters = value;
                    ( (selroToConnection)Connection ).Proxy.AllowReservedCharacters( this.allowReservedCharacters );
                }
            }
        }
        public bool CanSynchronizeWithReplicationServer { get { return ( (selroToConnection)Connection ).Proxy.CanSynchronizeWithReplicationServer(); } }
        public void CancelCalculation() { ( (selroToConnection)Connection ).Proxy.CancelCalculation(); }
        public void SynchronizeWithReplicationServer() { ( (selroToConnection)Connection ).Proxy.SynchronizeWithReplicationServer(); }

        public Api.ExportMetaDataInfo PrepareExportMetaDataParam() { return new selroTo.ProxyObjects.ExportMetaDataInfo(); }
        public Api.ImportMetaDataInfo PrepareImportMetaDataParam() { return new selroTo.ProxyObjects.ImportMetaDataInfo(); }
        public Api.XmlExportMetaDataInfo PrepareXmlExportMetaDataParam() { return new selroTo.ProxyObjects.XmlExportMetaDataInfo(); }
        public Api.XmlImportMetaDataInfo PrepareXmlImportMetaDataParam() { return new selroTo.ProxyObjects.XmlImportMetaDataInfo(); }

        /// <summary>
        /// Asks the server for the cube and user names in the transaction log and copies them, in
        /// server order, into a fresh parameter object. The caller can then narrow the lists before
        /// calling ExportTransactionLog.
        /// </summary>
        public Api.ExportTransactionLogInfo PrepareExportTransactionLogParam()
        {
            string[] cubes;
            string[] users;

            ProxyObjects.ExportTransactionLogInfo param = new selroTo.ProxyObjects.ExportTransactionLogInfo();

            GetTransactionLogLists( out cubes, out users );

            foreach( string c in cubes ) {
                param.Cubes.Add( c );
            }

            foreach( string u in users ) {
                param.Users.Add( u );
            }

            return param;
        }
        public void ExportMetaData( Api.XmlExportMetaDataInfo exportParams ) { ( (selroToConnection)Connection ).Proxy.ExportMetaData( exportParams ); }
        public void ExportMetaData( Api.ExportMetaDataInfo exportParams ) { ( (selroToConnection)Connection ).Proxy.ExportMetaData( exportParams ); }
        public void ImportMetaData( Api.XmlImportMetaDataInfo importParams ) { ( (selroToConnection)Connection ).Proxy.ImportMetaData( importParams ); }
        public void ImportMetaData( Api.ImportMetaDataInfo importParams ) { ( (selroToConnection)Connection ).Proxy.ImportMetaData( importParams ); }
        public void ExportTransactionLog( Api.ExportTransactionLogInfo exportParams ) { ( (selroToConnection)Connection ).Proxy.ExportTransactionLog( exportParams ); }
        public Api.RebuildCubeInfo PrepareRebuildCubeParam()
        {
            return new RebuildCubeInfo();
        }
        public void RebuildCubeFromRelationalSource(Api.RebuildCubeInfo param)
        {
            ( (selroToConnection)Connection ).Proxy.RebuildCubeFromRelationalSource( (RebuildCubeInfo)param );
        }
        /// <summary>
        /// Copies every dimension of each cube, in the cube's order, into the matching
        /// dimension-reference list of the new TransferCubeInfo. The local drs is reused for the
        /// destination list.
        /// </summary>
        public Api.TransferCubeInfo PrepareTransferCubeParam( Api.Cube sourceCube, Api.Cube destCube )
        {
            TransferCubeInfo info = new TransferCubeInfo( sourceCube, destCube );

            Api.DimensionsReferences drs = info.SourceCube.Dimensions;

            foreach( Api.CubeDimension cd in sourceCube.Dimensions ) {
                drs.Add( cd );
            }

            drs = info.DestinationCube.Dimensions;

            foreach( Api.CubeDimension cd in destCube.Dimensions ) {
                drs.Add( cd );
            }

            return info;
        }

        public void TransferCube( Api.TransferCubeInfo transferCube ) { ( (selroToConnection)Connection ).Proxy.TransferCube( transferCube ); }
        /// <summary>
        /// Disposes the connection without first asking the server to disconnect and without
        /// raising OnClosed. An owning Databases collection therefore keeps its entry for this
        /// object.
        /// </summary>
        public void Disconnect() {
            m_connection.Dispose();
            m_connection = null;
        }
        /// <summary>
        /// Wraps a connection the caller already holds; unlike the public constructor it does not
        /// connect.
        /// </summary>
        internal DB( string strId, string strName, Api.Connection connection ) :
            base( connection, Api.MetaType.Database )
        {
            m_strId = strId;
            m_strName = strName;
            m_Dimensions = new DatabaseDimensions( this );
            m_Cubes = new DatabaseCubes( this );
        }
        /// <summary>
        /// Connects before anything else, so a failed connection throws before the id or any
        /// collection is built.
        /// </summary>
        public DB( bool isNewDb, string strServer, string strDB, string strFile, string strUserName, string strPassword ) :
            base( new selroToConnection( isNewDb, strServer, strDB, strFile, strUserName, strPassword, null ), Api.MetaType.Database )
        {
            this.Connection.Connect();

            // A database opened only from a file takes its name from the file name, e.g.
            // "Sales.db" gives "Sales".
            if( string.IsNullOrEmpty( strDB ) ) {
                strDB = System.IO.Path.GetFileNameWithoutExtension( strFile );
            }

            // Uses the same CreateDatabaseId scheme that Databases.Open uses for its lookup key,
            // with the provider fixed here.
            m_strId = Api.Factory.CreateDatabaseId( Api.Provider.selroToAdo, strServer, strDB, strUserName );
            m_strName = strDB;
            m_Dimensions = new DatabaseDimensions( this );
            m_Cubes = new DatabaseCubes( this );
        }

        DatabaseDimensions m_Dimensions;
        DatabaseCubes m_Cubes;
        /// <summary>
        /// Local mirrors of server settings; they start as false and are never read back from the
        /// server.
        /// </summary>
        bool logTransaction;
        bool allowReservedCharacters;

        #region Api.Database Members

        Api.Security Api.Database.Security {
            get { throw new NotImplementedException(); }
        }

        #endregion

        #region Overrided Members

        /// <summary>
        /// The collections are emptied first; EnsureConnect then reconnects if needed, so the next
        /// access reloads metadata over a working connection.
        /// </summary>
        public override void Reset()
        {
            m_Dimensions.Reset();
            m_Cubes.Reset();

            m_connection.EnsureConnect();
        }

        #endregion

        #region Api.Meta Members

        /// <summary>
        /// Only the level-1 cache can be dumped; any other level throws ArgumentException before
        /// anything is written.
        /// </summary>
        public void Dump( Api.IDumpWriter dumpWriter, Api.CacheLevel level )
        {
            if( level != Api.CacheLevel.Level_1 ) {
                throw new ArgumentException( "Can only dump cache of level#1" );
            } else {
                this.Dump( dumpWriter, string.Empty );
            }
        }

        /// <summary>
        /// The offset precedes only the header line, so the Text line starts at column zero. Cubes
        /// are dumped before dimensions, one level deeper.
        /// </summary>
        public override void Dump( Api.IDumpWriter dumpWriter, string offset )
        {
            dumpWriter.Write( offset );
            dumpWriter.WriteLine( "Dumping Database (level#1): " );
            dumpWriter.WriteLine( this.Text );
            ( (IDumpCollection)this.Cubes ).Dump( dumpWriter, offset + "|\t" );
            ( (IDumpCollection)this.Dimensions ).Dump( dumpWriter, offset + "|\t" );
        }

        public override string Text {
            get {
                return ProxyObjects.DumpHelper.DumpValueTypes( this );
            }
        }

        #endregion
    }
}
