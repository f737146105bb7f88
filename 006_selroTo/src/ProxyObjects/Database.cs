using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using OM = selroTo.Api;
using AO = selroTo.Ado;

using TH = obneDor;
using selroTo.GarroRen;
using selroTo;

namespace selroTo.ProxyObjects
{
    /// <summary>
    /// COM proxy for an open database. It owns lazily created proxies for cubes, dimensions and
    /// security, and re-points them at the wrapped object's current collections on every access.
    /// </summary>
    [ComDefaultInterface(typeof(TH._Database))]
    [ComSourceInterfaces(typeof(TH._DatabaseEvents))]
    [ComVisible(true)]
    public class Database : MetaProxy, OM.Database, IDisposable, OM.IDumpObject, TH._Database
    {
        private OM.Databases databases;
        /// <summary>
        /// Cubes proxy object.
        /// </summary>
        private Cubes cubes;
        /// <summary>
        /// Dimensions proxy object.
        /// </summary>
        private Dimensions dimensions;
        /// <summary>
        /// Security proxy object.
        /// </summary>
        private Security security;

        /// <summary>
        /// Construct database proxy object.
        /// </summary>
        /// <param name="db">object to be wrapped into.</param>
        public Database(OM.Databases databases, OM.Database db)
            : base(db)
        {
            this.databases = databases;
            // Subscribes to the wrapped database; nothing shown unsubscribes, so the wrapped
            // object holds this proxy for its lifetime.
            db.OnClosed += new OM.CloseDatabaseHandler(db_OnClosed);
        }

        internal new OM.Database WrappedObject
        {
            get
            {
                return (OM.Database) base.WrappedObject;
            }
            set
            {
                base.WrappedObject = value;
            }
        }

        /// <summary>
        /// Dumps only collections already created; it throws NullReferenceException if Cubes or
        /// Dimensions were never read.
        /// </summary>
        public override void Dump(OM.IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine("Dumping Database (level#2):");
            base.Dump(dumpWriter, offset);
            cubes.Dump(dumpWriter, offset + "|\t");
            dimensions.Dump(dumpWriter, offset + "|\t");
        }

        public override void Discard()
        {
            // The wrapped object is saved and restored around base.Discard, so the database stays
            // usable after its cached state is dropped.
            OM.Database tmp = WrappedObject;
            base.Discard();
            WrappedObject = tmp;

            if (security != null)
            {
                security.Discard();
                security.SynchronizeCollections();
            }
            // Runs after security is synchronized, so child collections see the restored wrapped
            // object.
            SynchronizeCollections();
        }

        public override bool RestoreItem()
        {
            if (IsDiscarded && !isDeleted)
            {
                OM.Database tmp;
                ((OM.FactoryHelper.IL1CollectionAccessor<OM.Database>)databases).L1Collection.TryGetValue(cachedId, out tmp);
                if (tmp == null)
                    isDeleted = true;
                WrappedObject = tmp;
            }
            return !isDeleted;
        }

        protected override IDumpCollection[] InternalCollections
        {
            get
            {
                // Entries stay null for collections never created; the property getters are not
                // called for them.
                IDumpCollection[] ret = new IDumpCollection[2];
                ret[0] = cubes == null ? null : this.Cubes;
                ret[1] = dimensions == null ? null : this.Dimensions;
                return ret;
            }
        }

        #region OM.Database Members

        private void db_OnClosed(OM.Database db, bool isDisconnected)
        {
            // The wrapped layer passes its own object, so a match is tested by reference against
            // _wrappedObject; close events from other databases are ignored.
            MetaProxy.MustBeNotProxy(db);
            if (object.ReferenceEquals(db, _wrappedObject) && (l != null))
            {
                l(this, isDisconnected);
            }
        }

        private OM.CloseDatabaseHandler l;

        public event OM.CloseDatabaseHandler OnClosed
        {
            // Synchronized accessors lock the instance, so add and remove from different threads
            // don't lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                l += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                l -= value;
            }
        }

        /// <summary>
        /// Gets connection object.
        /// </summary>
        public OM.Connection Connection
        {
            get
            {
                ValidateItem();
                return WrappedObject.Connection;
            }
        }

        /// <summary>
        /// Gets cubes proxy collection.
        /// </summary>
        public Cubes Cubes
        {
            get
            {
                ValidateItem();
                // Each read re-points the same proxy at the current wrapped collection, so
                // subscribers survive a refresh.
                if (cubes == null)
                    cubes = new Cubes(this, WrappedObject.Cubes);
                else
                    cubes.WrappedObject = WrappedObject.Cubes;
                return cubes;
            }
        }

        OM.Cubes OM.Database.Cubes 
        { 
            get { return this.Cubes; } 
        }

        /// <summary>
        /// Gets dimensions proxy collection.
        /// </summary>
        public Dimensions Dimensions
        {
            get
            {
                ValidateItem();
                if (dimensions == null)
                    dimensions = new Dimensions(this, WrappedObject.Dimensions);
                else
                    dimensions.WrappedObject = WrappedObject.Dimensions;
                return dimensions;
            }
        }

        OM.Dimensions OM.Database.Dimensions
        {
            get { return this.Dimensions; }
        }

        /// <summary>
        /// Gets connection state (open/close).
        /// </summary>
        public bool IsConnected
        {
            get
            {
                ValidateItem();
                return WrappedObject.IsConnected;
            }
        }

        /// <summary>
        /// Gets or sets log transaction status.
        /// </summary>
        public bool LogTransaction
        {
            get
            {
                ValidateItem();
                return WrappedObject.LogTransaction;
            }
            set
            {
                ValidateItem();
                WrappedObject.LogTransaction = value;
            }
        }

        /// <summary>
        /// Gets or sets ability of server to use {+} sign in cube, slice and dimension names.
        /// </summary>
        public bool AllowReservedCharacters
        {
            get
            {
                ValidateItem();
                return WrappedObject.AllowReservedCharacters;
            }
            set
            {
                ValidateItem();
                WrappedObject.AllowReservedCharacters = value;
            }
        }

        #region Replication Server

        /// <summary>
        /// Can this instance synchronize with replication server?.
        /// </summary>
        public bool CanSynchronizeWithReplicationServer
        {
            get
            {
                ValidateItem();
                return WrappedObject.CanSynchronizeWithReplicationServer;
            }
        }

        #endregion

        public OM.Security Security
        {
            get
            {
                ValidateItem();
                if (security == null)
                    security = new Security(this, WrappedObject.Security);
                else
                    security.WrappedObject = WrappedObject.Security;
                return security;
            }
        }

        /// <summary>
        /// Reresh database.
        /// </summary>
        public void Refresh()
        {
            // Null is tested directly because ValidateItem is called only after the server
            // refresh.
            if (WrappedObject == null)
                throw new ProxyException("exProxyNotInitialized");
            else
            {
                try
                {
                    WrappedObject.Refresh();
                    ValidateItem();
                    // Because the server can return the new DB instance if refresh return error status
                    // So we proxy this in Discard call.
                    Discard();
                }
                catch (Exception exc)
                {
                    // All failures, including ProxyException from ValidateItem and Discard, are
                    // rewrapped as exRefreshFailed.
                    throw new ProxyException("exRefreshFailed", exc);
                }
            }
        }

        public void Backup()
        {
            ValidateItem();
            WrappedObject.Backup();
        }

        public void ResetServerCache()
        {
            ValidateItem();
            WrappedObject.ResetServerCache();
        }

        public void Save()
        {
            ValidateItem();
            WrappedObject.Save();
        }

        /// <summary>
        /// Close database.
        /// </summary>
        public void Close()
        {
            try
            {
                ValidateItem();
                WrappedObject.Close();
            }
            finally
            {

                // The database list is refreshed even when validation or Close throws, so it
                // reflects the server's state afterwards.
                databases.Refresh();
            }
        }

        /// <summary>
        /// Unload database.
        /// </summary>
        public void Unload()
        {
            try
            {
                ValidateItem();
                WrappedObject.Unload();
            }
            finally
            {
                // Same as Close: the list is refreshed whatever the outcome.
                databases.Refresh();
            }
        }

        /// <summary>
        /// Rename the currently opened database.
        /// </summary>
        /// <param name="newName">New name for the currently opened database.</param>
        public void Rename(string newName)
        {
            WrappedObject.Rename(newName);
        }

        /// <summary>
        /// Logout from transaction.
        /// </summary>
        public bool CancelTransaction()
        {
            ValidateItem();
            if (WrappedObject.CancelTransaction())
            {
                // A successful cancel refreshes the proxy so it drops changes made inside the
                // transaction; a refresh failure propagates as exRefreshFailed.
                Refresh();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Commit changes to server.
        /// </summary>
        public bool CommitTransaction()
        {
            ValidateItem();
            if (WrappedObject.CommitTransaction())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Start transaction.
        /// </summary>
        public bool StartTransaction()
        {
            ValidateItem();
            return WrappedObject.StartTransaction();
        }

        /// <summary>
        /// Cancel calculation in progress.
        /// </summary>
        public void CancelCalculation()
        {
            ValidateItem();
            WrappedObject.CancelCalculation();
        }

        #region Replication Server

        /// <summary>
        /// Synchronize this instance with replication server, if specified.
        /// </summary>
        public void SynchronizeWithReplicationServer()
        {
            ValidateItem();
            WrappedObject.SynchronizeWithReplicationServer();
        }
        #endregion

        /// <summary>
        /// Prepares the appropriate object for export meta data to the Xml via 'ExportMetaData' method.
        /// </summary>
        /// <returns>object 'ExportMetaDataInfo' containing default parameters.</returns>
        public OM.ExportMetaDataInfo PrepareExportMetaDataParam()
        {
            ValidateItem();
            return WrappedObject.PrepareExportMetaDataParam();
        }
        /// <summary>
        /// Prepares the appropriate object for import meta data to the Xml via 'ImportMetaData' method.
        /// </summary>
        /// <returns>object 'ImportMetaDataInfo' containing default parameters.</returns>
        public OM.ImportMetaDataInfo PrepareImportMetaDataParam()
        {
            ValidateItem();
            return WrappedObject.PrepareImportMetaDataParam();
        }
        /// <summary>
        /// Prepares the appropriate object for export meta data to the specificated destination via 'ExportMetaData' method.
        /// </summary>
        /// <returns>object 'XmlExportMetaDataInfo' containing default parameters.</returns>
        public OM.XmlExportMetaDataInfo PrepareXmlExportMetaDataParam()
        {
            ValidateItem();
            return WrappedObject.PrepareXmlExportMetaDataParam();
        }
        /// <summary>
        /// Prepares the appropriate object for import meta data from the specificated source via 'ImportMetaData' method.
        /// </summary>
        /// <returns>object 'XmlImportMetaDataInfo' containing default parameters.</returns>
        public OM.XmlImportMetaDataInfo PrepareXmlImportMetaDataParam()
        {
            ValidateItem();
            return WrappedObject.PrepareXmlImportMetaDataParam();
        }
        /// <summary>
        /// Prepares the appropriate object for export transaction log via 'ExportTransactionLog' method.
        /// </summary>
        /// <returns>object 'ExportTransactionLogInfo' containing default parameters.</returns>
        public OM.ExportTransactionLogInfo PrepareExportTransactionLogParam()
        {
            ValidateItem();
            return WrappedObject.PrepareExportTransactionLogParam();
        }

        #region Import/Export MetaData

        /// <summary>
        /// Export MetaData to XML destination.
        /// </summary>
        /// <param name="exportParams">Prepared object 'XmlExportMetaDataInfo'.</param>
        public void ExportMetaData(OM.XmlExportMetaDataInfo exportParams)
        {
            ValidateItem();
            WrappedObject.ExportMetaData(exportParams);
        }
        /// <summary>
        /// Export MetaData to specificated destination.
        /// </summary>
        /// <param name="exportParams">Prepared object 'ExportMetaDataInfo'.</param>
        public void ExportMetaData(OM.ExportMetaDataInfo exportParams)
        {
            ValidateItem();
            WrappedObject.ExportMetaData(exportParams);
        }
        /// <summary>
        /// Import MetaData from XML destination.
        /// </summary>
        /// <param name="importParams">Prepared object 'XmlImportMetaDataInfo'.</param>
        public void ImportMetaData(OM.XmlImportMetaDataInfo importParams)
        {
            ValidateItem();
            WrappedObject.ImportMetaData(importParams);
        }
        /// <summary>
        /// Import MetaData from specificated source.
        /// </summary>
        /// <param name="importParams">Prepared object 'ImportMetaDataInfo'.</param>
        public void ImportMetaData(OM.ImportMetaDataInfo importParams)
        {
            ValidateItem();
            WrappedObject.ImportMetaData(importParams);
        }
        /// <summary>
        /// Export transaction log.
        /// </summary>
        /// <param name="exportParams">Prepared object 'ExportTransactionLogInfo'.</param>
        public void ExportTransactionLog(OM.ExportTransactionLogInfo exportParams)
        {
            ValidateItem();
            WrappedObject.ExportTransactionLog(exportParams);
        }
        #endregion

        /// <summary>
        /// Prepares the appropriate object for rebuild cube via 'RebuildCubeFromRelationalSource' method.
        /// </summary>
        /// <returns>object 'RebuildCubeInfo' containing default parameters.</returns>
        public OM.RebuildCubeInfo PrepareRebuildCubeParam()
        {
            ValidateItem();
            // Built locally without calling the server, so it only gives default parameters.
            return new ProxyRebuildCubeParam();
        }
        /// <summary>
        /// Rebuild a Cube in this instance of Database from SQL source.
        /// </summary>
        /// <param name="param">Object that describes the SQL source and the sql query.</param>
        public void RebuildCubeFromRelationalSource(OM.RebuildCubeInfo param)
        {
            ValidateItem();
            WrappedObject.RebuildCubeFromRelationalSource(param);
        }
        /// <summary>
        /// Prepares the appropriate object for transfer cube via 'TransferCube' method.
        /// </summary>
        /// <param name="sourceCube"> source Cube in the same Database.</param>
        /// <param name="destCube"> destination Cube in the same Database.</param>
        /// <returns>object 'TransferCubeInfo' containing default parameters.</returns>
        public OM.TransferCubeInfo PrepareTransferCubeParam(OM.Cube sourceCube, OM.Cube destCube)
        {
            // No ValidateItem; the dimension lists are filled from the passed cubes, assuming each
            // CubeDimension is also an OM.Dimension, or the cast throws.
            ProxyTransferCubeInfo param = new ProxyTransferCubeInfo(sourceCube, destCube);
            OM.DimensionsReferences dims = param.SourceCube.Dimensions;
            foreach (OM.CubeDimension item in sourceCube.Dimensions)
            {
                dims.Add(item);
            }
            dims = param.DestinationCube.Dimensions;
            foreach (OM.CubeDimension item in destCube.Dimensions)
            {
                dims.Add(item);
            }
            return param;
        }
        /// <summary>
        /// Transfer a Cube from this instance of Database to a Cube in this instance of Database.
        /// </summary>
        /// <param name="transferCube">Object that describes the source and also destination cubes.</param>
        public void TransferCube(OM.TransferCubeInfo transferCube)
        {
            ValidateItem();
            WrappedObject.TransferCube(transferCube);
        }

        /// <summary>
        /// Provides object dump to logger file.
        /// </summary>
        /// <param name="level">cache identificator.</param>
        public new void Dump(OM.IDumpWriter dumpWriter, OM.CacheLevel level)
        {
            // Level 0 dumps the wrapped cache, level 1 this proxy cache, and level 2 both side by
            // side; other values throw.
            switch (level)
            {
                case OM.CacheLevel.Level_1:
                    WrappedObject.Dump(dumpWriter, level);
                    break;
                case OM.CacheLevel.Level_2:
                    Dump(dumpWriter, string.Empty);
                    break;
                case OM.CacheLevel.Joined:
                    dumpWriter.WriteLine("Pivot dump (cache_1   <->   cache_2).");
                    dumpWriter.WriteLine(string.Empty);
                    DumpHelper.DumpObjects(dumpWriter
                        , string.Empty
                        , (IInlineDumpObject)WrappedObject
                        , this
                        );
                    break;
                default:
                    throw new IndexOutOfRangeException("level");
            }
        }

        internal override void Join(OM.IDumpWriter dumpWriter, string intend, GarroRen.IInlineDumpObject cache_1)
        {
            // Compares the wrapped cache's collections with this proxy's; the proxy side is null
            // when a collection was never created.
            DumpHelper.Join(dumpWriter, intend, (IDumpCollection)((OM.Database)cache_1).Cubes, cubes);
            DumpHelper.Join(dumpWriter, intend, (IDumpCollection)((OM.Database)cache_1).Dimensions, dimensions);
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Disposal closes the database, so it throws like Close when the item fails
            // validation, though the list is still refreshed.
            Close();
        }
        #endregion

        #region TH._Database     Localy redefined implementations


        TH.Connection TH._Database.Connection
        {
            get { return (TH.Connection)Connection; }
        }

        TH._Cubes TH._Database.Cubes
        {
            get
            {
                return Cubes;
            }
        }

        TH._Dimensions TH._Database.Dimensions
        {
            get
            {
                return Dimensions;
            }
        }

        void TH._Database.ImportMetaDataFromXml(TH._XmlImportMetaDataInfo importParams)
        {
            ImportMetaData((OM.XmlImportMetaDataInfo)importParams);
        }
        void TH._Database.RebuildCubeFromRelationalSource(TH.RebuildCubeInfo param)
        {
            RebuildCubeFromRelationalSource((OM.RebuildCubeInfo)param);
        }
        TH.RebuildCubeInfo TH._Database.PrepareRebuildCubeParam()
        {
            return (TH.RebuildCubeInfo)PrepareRebuildCubeParam();
        }
        TH.TransferCubeInfo TH._Database.PrepareTransferCubeParam(TH._Cube sourceCube, TH._Cube destCube)
        {
            return (TH.TransferCubeInfo)PrepareTransferCubeParam((OM.Cube)sourceCube, (OM.Cube)destCube);
        }
        void TH._Database.TransferCube(TH.TransferCubeInfo transferCube)
        {
            TransferCube((OM.TransferCubeInfo)transferCube);
        }

        TH.Security TH._Database.Security
        {
            get
            {
                return (TH.Security)Security;
            }
        }

        void TH._Database.ImportMetaData(TH._ImportMetaDataInfo importParams)
        {
            ImportMetaData((OM.ImportMetaDataInfo)importParams);
        }

        void TH._Database.ExportMetaDataToXml(TH._XmlExportMetaDataInfo exportParams)
        {
            ExportMetaData((OM.XmlExportMetaDataInfo)exportParams);
        }
        void TH._Database.ExportMetaData(TH._ExportMetaDataInfo exportParams)
        {
            ExportMetaData((OM.ExportMetaDataInfo)exportParams);
        }
        void TH._Database.ExportTransactionLog(TH._ExportTransactionLogInfo exportParams)
        {
            ExportTransactionLog((OM.ExportTransactionLogInfo)exportParams);
        }
        TH._ExportMetaDataInfo TH._Database.PrepareExportMetaDataParam()
        {
            return ((TH._ExportMetaDataInfo)PrepareExportMetaDataParam());
        }
        TH._ImportMetaDataInfo TH._Database.PrepareImportMetaDataParam()
        {
            return ((TH._ImportMetaDataInfo)PrepareImportMetaDataParam());
        }
        TH._XmlExportMetaDataInfo TH._Database.PrepareXmlExportMetaDataParam()
        {
            return ((TH._XmlExportMetaDataInfo)PrepareXmlExportMetaDataParam());
        }
        TH._XmlImportMetaDataInfo TH._Database.PrepareXmlImportMetaDataParam()
        {
            return ((TH._XmlImportMetaDataInfo)PrepareXmlImportMetaDataParam());
        }
        TH._ExportTransactionLogInfo TH._Database.PrepareExportTransactionLogParam()
        {
            return ((TH._ExportTransactionLogInfo)PrepareExportTransactionLogParam());
        }

        TH.MetaType TH._Meta.MetaType
        {
            get { return (TH.MetaType)base.MetaType; }
        }

        TH.MetaType TH._Database.MetaType
        {
            get { return (TH.MetaType)base.MetaType; }
        }
        #endregion
    }
}
