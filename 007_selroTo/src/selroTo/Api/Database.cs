namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Summary description for IDatabase.
    /// </summary>
    [ComVisible(false)]
    public interface Database : Meta, INotifyObject, IDisposable, IDumpObject
    {
        /// <summary>
        /// Reports whether this instance still holds a live connection to the server; members that
        /// talk to the server need it to be true.
        /// </summary>
        bool IsConnected
        { get;}

        /// <summary>
        /// The connection this database was opened through, shared by every object reached from it.
        /// </summary>
        Connection Connection
        { get;}

        /// <summary>
        /// Cubes of this database, kept in step with the server through the collection add and
        /// delete events.
        /// </summary>
        Cubes Cubes
        { get;}

        /// <summary>
        /// Dimensions of this database; cubes are built over these, so removing one affects the
        /// cubes that use it.
        /// </summary>
        Dimensions Dimensions
        { get;}

        /// <summary>
        /// Gets or sets the log transaction as enabled or disabled. If enabled, all changes made to 
        /// fact data within every transaction are logged, and the log file may be exported.
        /// </summary>
        bool LogTransaction
        { get; set;}

        /// <summary>
        /// Gets or sets the database whether contain the reserve(*) suffixing values.
        /// For backwards compatibility with versions 5.0 and earlier, selroTo 6.0 enables
        /// members to contain the reserved character.
        /// Therefore, this property may hold true, but in that case the reserve(*) suffixing values cannot be used.
        /// </summary>
        bool AllowReservedCharacters
        { get; set; }

        /// <summary>
        /// Gets a value indicating whether this database can be synchronized with replication server.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance can be synchronized; otherwise, <c>false</c>.
        /// </value>
        bool CanSynchronizeWithReplicationServer { get; }

        /// <summary>
        /// Security settings for this database, holding its groups and users.
        /// </summary>
        Security Security
        { get; }

        #region events
        /// <summary>
        /// Close a database on the server
        /// </summary>
        event CloseDatabaseHandler OnClosed;
        #endregion

        #region ObjectModel methods

        /// <summary>
        /// Backup the database.
        /// The backup file was copied in the same folder where moved the database you want to backup and compact.
        /// </summary>
        void Backup();

        /// <summary>
        /// Refreshes the database
        /// </summary>
        /// <ex>
        /// <note>
        /// When the database is refreshed all selroTo.Api interface instances related to the database are marked as not valid.
        /// </note>
        /// </ex>
        void Refresh();

        /// <summary>
        /// Save a database on disk
        /// </summary>
        void Save();

        /// <summary>
        /// Close an open database. This method clears allocated a database structures and does not save database on disk.
        /// </summary>
        void Close();

        /// <summary>
        /// Unloads the database. This method releases all resources of the database to the server and does 
        /// not save database on disk. 
        /// </summary>
        void Unload();

        /// <summary>
        /// This method clears the server-side cache (mdx/vew caches) for the specified database.
        /// </summary>
        void ResetServerCache();

        /// <summary>
        /// Renames this database to a specified name.
        /// </summary>
        /// <param name="newName">A new name for the database.</param>
        void Rename(string newName);

        /// <summary>
        /// Starts a transaction
        /// </summary>
        /// <returns>
        /// Start's result
        /// </returns>
        bool StartTransaction();

        /// <summary>
        /// Opens/acconplish a transaction (Save all changes made)
        /// </summary>
        /// <ex>
        /// <note>
        /// If you want undo changes, use the <see cref="Database.CancelTransaction()"/> method
        /// </note>
        /// </ex>
        /// <returns>
        /// Commit's result
        /// </returns>
        bool CommitTransaction();

        /// <summary>
        /// Abort transaction
        /// </summary>
        /// <ex>
        /// <note>
        /// If you want save changes use the <see cref="Database.CommitTransaction()"/> method
        /// </note>
        /// </ex>
        bool CancelTransaction();

        /// <summary>
        /// Synchronizes the database changes with replication server.
        /// </summary>
        void SynchronizeWithReplicationServer();

        /// <summary>
        /// Cancel rebuild applicatoin server caches.
        /// </summary>
        void CancelCalculation();

        /// <summary>
        /// Prepare default params to export database meta data (dimensions, cubes etc.) in xml.
        /// </summary>
        /// <returns><see cref="XmlExportMetaDataInfo"/>Xml export parameters.</returns>
        XmlExportMetaDataInfo PrepareXmlExportMetaDataParam();

        /// <summary>
        /// Export data base meta data.
        /// </summary>
        /// <param name="exportParams">Xml export parameters.</param>
        void ExportMetaData(XmlExportMetaDataInfo exportParams);

        /// <summary>
        /// Prepare default params to import database meta data (dimensions, cubes etc.) from xml.
        /// </summary>
        /// <returns><see cref="XmlImportMetaDataInfo"/>Xml import parameters</returns>
        XmlImportMetaDataInfo PrepareXmlImportMetaDataParam();

        /// <summary>
        /// Import meta data from xml file
        /// </summary>
        /// <param name="importParams">Xml import parameters</param>
        void ImportMetaData(XmlImportMetaDataInfo importParams);

        /// <summary>
        /// Prepare default params to export database meta data (dimensions, cubes etc.) txt.
        /// </summary>
        /// <returns><see cref="ExportMetaDataInfo"/> Export parameters.</returns>
        ExportMetaDataInfo PrepareExportMetaDataParam();

        /// <summary>
        /// Export data base meta data.
        /// </summary>
        /// <param name="exportParams">Export parameters.</param>
        /// <remarks>
        /// To over come export operation use <see cref="ExportMetaDataInfo.IsCancel"/> property.
        /// </remarks>
        void ExportMetaData(ExportMetaDataInfo exportParams);

        /// <summary>
        /// Prepare default params to import database meta data (dimensions, cubes etc.) from xml.
        /// </summary>
        /// <returns><see cref="ImportMetaDataInfo"/>Import parameters</returns>
        ImportMetaDataInfo PrepareImportMetaDataParam();

        /// <summary>
        /// Import meta data from xml file
        /// </summary>
        /// <param name="importParams">Import parameters</param>
        /// <remarks>
        /// To over come export operation use <see cref="ImportMetaDataInfo.IsCancel"/> property.
        /// </remarks>
        void ImportMetaData(ImportMetaDataInfo importParams);

        /// <summary>
        /// Prepare default params to export database transaction log in txt.
        /// </summary>
        /// <returns><see cref="ExportTransactionLogInfo"/>Export parameters.</returns>
        ExportTransactionLogInfo PrepareExportTransactionLogParam();

        /// <summary>
        /// Export data base transaction log.
        /// </summary>
        /// <param name="exportParams">Export parameters.</param>
        void ExportTransactionLog(ExportTransactionLogInfo exportParams);

        /// <summary>
        /// Prepare default params to rebuild data cubes.
        /// </summary>
        /// <returns><see cref="RebuildCubeInfo"/>Rebuild parameters</returns>
        RebuildCubeInfo PrepareRebuildCubeParam();

        /// <summary>
        /// Rebuild data cubes.
        /// </summary>
        /// <param name="param">Rebuild parameters</param>
        void RebuildCubeFromRelationalSource(RebuildCubeInfo param);

        /// <summary>
        /// Prepare default params to tranfer cube
        /// </summary>
        /// <param name="source">The source from which the data is read.</param>
        /// <param name="destination">The destination to which the data is read.</param>
        /// <returns><see cref="TransferCubeInfo"/>Transfer parameters</returns>
        TransferCubeInfo PrepareTransferCubeParam(Cube source, Cube destination);

        /// <summary>
        /// Transfer cube data from one location to another.
        /// </summary>
        /// <param name="transferCube">Transfer parameters</param>
        void TransferCube(TransferCubeInfo transferCube);

        #endregion
    }
}
