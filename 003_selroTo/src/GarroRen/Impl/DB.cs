/*
 * Holds the handle to one server database and sends nearly every operation to the proxy of its
 * connection. It keeps the dimensions, cubes and security collections as cached children. The
 * public constructor creates and connects a new selroToConnection and builds the id through the
 * factory; the internal constructor takes a connection as given. Close and Unload clear the
 * connection and raise OnClosed with true or false, and Databases.OnCloseDatabase uses that flag
 * to tell a disconnect from an unload. Reset clears the child caches and then makes sure the
 * connection is up again.
 */
using System;
using System.IO;

using selroTo.Api;
using selroTo.ProxyObjects;
using selroTo.Tcp;
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;
using selroTo.Utils;

namespace selroTo.GarroRen.Impl
{
  /// <summary>
  /// Database handle of the first cache level; every server call goes through the proxy of the
  /// connection cast to selroToConnection, so members other than Close, Unload and IsConnected
  /// expect an open connection.
  /// </summary>
  internal class DB : ResettableObject, Api.Database
  {
    /// <summary>
    /// Both constructors create these child collections with this DB as owner, and Reset clears
    /// them.
    /// </summary>
    private DatabaseDimensions m_Dimensions;
    private DatabaseCubes      m_Cubes;

    /// <summary>
    /// Setting true also updates the timestamp; setting false leaves the timestamp alone.
    /// </summary>
    public override bool IsModified
    {
      get { return m_nIsModified; }
      set
      {
        m_nIsModified = value;
        if (m_nIsModified)
          UpdateTimestamp();
      }
    }

    #region IDisposable Members

    /// <summary>
    /// Dispose is Close, so a handle that is already closed is left as it is.
    /// </summary>
    public void Dispose()
    {
      Close();
    }

    #endregion


    #region Api.Database Members

    /// <summary>
    /// These local copies start false and are never read back from the server here, so the server
    /// is only told about them when a setter changes the value.
    /// </summary>
    private bool logTransaction;
    private bool allowReservedCharacters;

    public event Api.CloseDatabaseHandler OnClosed;

    public bool IsConnected
    {
      // Only checks whether a connection reference is held; the server is not queried.
      get { return (null != m_connection); }
    }

    public Api.Connection Connection
    {
      get { return m_connection; }
    }

    public DatabaseCubes Cubes
    {
      get { return m_Cubes; }
    }

    Api.Cubes Api.Database.Cubes
    {
      get { return Cubes; }
    }

    public DatabaseDimensions Dimensions
    {
      get { return m_Dimensions; }
    }

    Api.Dimensions Api.Database.Dimensions
    {
      get { return Dimensions; }
    }

    public void Close()
    {
      if (IsConnected)
      {
        // The finally block clears the connection and raises OnClosed(this, true) even when
        // Disconnect throws, so a second Close does nothing.
        try
        {
          ((selroToConnection)Connection).Proxy.Disconnect();
        }
        finally
        {
          m_connection = null;
          if (OnClosed != null)
            OnClosed(this, true);
        }
      }
    }

    public void Unload()
    {
      // Like Close, but it unloads on the server and passes false to OnClosed, which makes
      // Databases also drop other handles to the same database.
      if (IsConnected)
      {
        try
        {
          ((selroToConnection)Connection).Proxy.Unload();
        }
        finally
        {
          m_connection = null;
          if (OnClosed != null)
            OnClosed(this, false);
        }
      }
    }

    /// <summary>
    /// This and the following proxy calls read Connection, which is null after Close, Unload or
    /// Disconnect; accessing Proxy then throws NullReferenceException.
    /// </summary>
    public void Backup()
    {
      ((selroToConnection)Connection).Proxy.Backup();
    }
    
    public void Refresh()
    {
      // Refresh discards cached children and reconnects if needed, through Reset.
      Reset();
    }

    public void Save()
    {
        ((selroToConnection)Connection).Proxy.Save();
    }

    public void ResetServerCache()
    {
      ((selroToConnection)Connection).Proxy.ResetServerCache();
    }

    public bool CancelTransaction()
    {
      return ((selroToConnection)Connection).Proxy.CancelTransaction();  
    }

    public bool CommitTransaction()
    {
      return((selroToConnection)Connection).Proxy.CommitTransaction();  
    }

    public bool LogTransaction
    {
      get 
      {
        return logTransaction; 
      }
      set 
      {
        // The server is called only when the value really changes, and the call carries this
        // database's name.
        if (value != logTransaction)
        {
          logTransaction = value;
          ((selroToConnection)Connection).Proxy.SetTransactionLogging(this.Name, logTransaction);           
        }
      } 
    }

    public void GetTransactionLogLists(out string[] Cubes, out string[] Users)
    {
      ((selroToConnection)Connection).Proxy.GetTransactionLogLists(this.Name, out Cubes, out Users); 
    }

    public bool StartTransaction()
    {
      return ((selroToConnection)Connection).Proxy.StartTransaction();       
    }

    public bool AllowReservedCharacters
    { get 
      { 
      return allowReservedCharacters;  
      }
      set
      {
        // Like LogTransaction, the server is called only on a change, but this call carries no
        // database name.
        if (allowReservedCharacters != value)
        {
           allowReservedCharacters = value;
           ((selroToConnection)Connection).Proxy.AllowReservedCharacters(allowReservedCharacters); 
        }
      }
    }

    public bool CanSynchronizeWithReplicationServer
    {
      get { return ((selroToConnection)Connection).Proxy.CanSynchronizeWithReplicationServer();  }    
    }

    public void CancelCalculation()
    {    
      ((selroToConnection)Connection).Proxy.CancelCalculation();  
    }
     
    public void SynchronizeWithReplicationServer()
    {
       ((selroToConnection)Connection).Proxy.SynchronizeWithReplicationServer();   
   }

    /// <summary>
    /// The Prepare methods return empty parameter objects; the caller fills them and passes them to
    /// the matching Export or Import call.
    /// </summary>
    public Api.ExportMetaDataInfo PrepareExportMetaDataParam()
   {
    return new ProxyObjects.ExportMetaDataInfo();
   }

    public Api.ImportMetaDataInfo PrepareImportMetaDataParam()
    {
      return new ProxyObjects.ImportMetaDataInfo();
    }

    public Api.XmlExportMetaDataInfo PrepareXmlExportMetaDataParam()
    {
      return new ProxyObjects.XmlExportMetaDataInfo();
    }

    public Api.XmlImportMetaDataInfo PrepareXmlImportMetaDataParam()
    {
      return new ProxyObjects.XmlImportMetaDataInfo();
    }

    public Api.ExportTransactionLogInfo PrepareExportTransactionLogParam()
    {
      string[] Cubes;
      string[] Users;
      ProxyObjects.ExportTransactionLogInfo exportLogInfo = new ProxyObjects.ExportTransactionLogInfo();
      // Fetches this database's transaction log cube and user name lists from the server, and
      // copies them one by one into the new parameter's Cubes and Users.
      GetTransactionLogLists(out Cubes, out Users);

      foreach (string cube in Cubes)
      {
           exportLogInfo.Cubes.Add(cube); 
      }
      foreach(string user in Users)
      {
           exportLogInfo.Users.Add(user);
      }
     return exportLogInfo;
    }

    public void ExportMetaData(Api.XmlExportMetaDataInfo exportParams)
    {
       ((selroToConnection)Connection).Proxy.ExportMetaData(exportParams);    
    }

    public void ExportMetaData(Api.ExportMetaDataInfo exportParams)
    {
      ((selroToConnection)Connection).Proxy.ExportMetaData(exportParams);    
    }

    public void ImportMetaData(Api.XmlImportMetaDataInfo importParams)
    {
      ((selroToConnection)Connection).Proxy.ImportMetaData(importParams);  
    }

    public void ImportMetaData(Api.ImportMetaDataInfo importParams)
    {
      ((selroToConnection)Connection).Proxy.ImportMetaData(importParams);   
    }

    public void ExportTransactionLog(Api.ExportTransactionLogInfo exportParams)
    {
      ((selroToConnection)Connection).Proxy.ExportTransactionLog(exportParams);     
    }

    public Api.RebuildCubeInfo PrepareRebuildCubeParam()
    {
      return new RebuildCubeInfo(); 
    }

    /// <summary>
    /// The parameter is cast to the concrete RebuildCubeInfo, so any other implementation of
    /// Api.RebuildCubeInfo throws InvalidCastException.
    /// </summary>
    public void RebuildCubeFromRelationalSource(Api.RebuildCubeInfo param) 
    {
      ((selroToConnection)Connection).Proxy.RebuildCubeFromRelationalSource((RebuildCubeInfo)param);       
    }

    public Api.TransferCubeInfo PrepareTransferCubeParam(Api.Cube sourceCube,Api.Cube destCube)
    {
      // Each dimension of the source cube and of the destination cube is added to the matching
      // dimension references of the new object, in cube order.
      TransferCubeInfo transferCube = new TransferCubeInfo(sourceCube, destCube);
      Api.DimensionsReferences srcDimRef = transferCube.SourceCube.Dimensions;
      foreach(Api.CubeDimension dim in sourceCube.Dimensions)
      {
        srcDimRef.Add(dim);
      }

      Api.DimensionsReferences destDimRef = transferCube.DestinationCube.Dimensions;
      foreach(Api.CubeDimension dim in destCube.Dimensions)
      {
        destDimRef.Add(dim);
      }
      return transferCube; 
    }

    public void TransferCube(Api.TransferCubeInfo transferCube)
    {
      ((selroToConnection)Connection).Proxy.TransferCube(transferCube);    
    }

    /// <summary>
    /// Disposes and drops the connection without calling the proxy or raising OnClosed, so the
    /// Databases collection keeps this handle in its list.
    /// </summary>
    public void Disconnect()
    {
      m_connection.Dispose();
      m_connection = null;
    }

    public void Dump(IDumpWriter dumpWriter, CacheLevel level)
    {
      // Only Level_1 can be dumped; any other level throws ArgumentException.
      if (level == CacheLevel.Level_1)
      {
        Dump(dumpWriter, string.Empty);
        return;
      }
      throw new ArgumentException("Can only dump cache of level#1");
    }

    /// <summary>
    /// Writes the header and Text at offset, then the cubes and dimensions one level deeper, with
    /// "|\t" added to the offset.
    /// </summary>
    public override void Dump(IDumpWriter dumpWriter, string offset)
    {
      dumpWriter.Write(offset);
      dumpWriter.WriteLine("Dumping Database (level#1): ");
      dumpWriter.WriteLine(Text);
      
      ((IDumpCollection)Cubes).Dump(dumpWriter, offset + "|\t");
      ((IDumpCollection)Dimensions).Dump(dumpWriter, offset + "|\t");
    }

    #endregion

    #region Object Members

    public override string Text
    {
      get
      {
        return selroTo.ProxyObjects.DumpHelper.DumpValueTypes(this);
      }
    }

    #endregion

    /// <summary>
    /// Takes the id and name as given and does not connect; the caller supplies the connection.
    /// </summary>
    internal DB(string strId, string strName, Api.Connection connection)
      : base(connection, MetaType.Database)
		{
			m_strId = strId;
			m_strName = strName;
      m_Dimensions = new DatabaseDimensions(this);
      m_Cubes = new DatabaseCubes(this);
      dbSecurity = new Security(this); 
    }

    public DB(bool isNewDb,
      string strServer,
      string strDB,
      string strFile,
      string strUserName,
      string strPassword)
      : base(new selroToConnection(isNewDb, strServer, strDB, strFile, strUserName, strPassword, null), MetaType.Database)
    {
      // Connects before the id is built, so a failed connect throws from the constructor and no
      // handle is made.
      Connection.Connect();

      // With no name given the file name is used, for example strFile "C:\data\sales.db" gives the
      // name "sales".
      if (string.IsNullOrEmpty(strDB))
        strDB = Path.GetFileNameWithoutExtension(strFile);

      // The id combines provider, server, database name and user, the same form Databases.Open
      // uses to find an existing handle.
      m_strId = selroTo.Api.Factory.CreateDatabaseId(Api.Provider.selroTo, strServer, strDB, strUserName);
      m_strName = strDB;
      m_Dimensions = new DatabaseDimensions(this);
      m_Cubes = new DatabaseCubes(this);
      dbSecurity = new Security(this); 
    }

    private Security dbSecurity;

    public Security Security
    {
      get { return this.dbSecurity; }
    }

    Api.Security Api.Database.Security
    {
      get { return Security; }
    }

    public override void Reset()
    {
      // The child caches are cleared before EnsureConnect, and that call needs a connection
      // reference, so Reset after Close fails at that step.
      m_Dimensions.Reset();
      m_Cubes.Reset();
      dbSecurity.Reset();
      m_connection.EnsureConnect();
    }
  }
}
