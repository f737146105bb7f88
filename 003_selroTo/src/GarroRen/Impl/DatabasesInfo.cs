/*
 * Lists the databases of one server and forwards Load, Create and Unload to Factory.Servers with
 * that server's provider and full host. LoadObjectsMeta opens a short-lived TCP connection to the
 * server's host and port, runs GetDbNameListOperation, and wraps each returned name in a
 * DatabaseInfo. Any exception from connecting or executing is swallowed, and whatever names are
 * available, possibly none, are returned. CreateObject returns the info object unchanged.
 */
using System;
using System.Collections.Generic;

using selroTo.Api;
using selroTo.Tcp.Operations;

namespace selroTo.GarroRen.Impl
{
	internal class DatabasesInfo : ResettableMetaCollection<Api.DatabaseInfo, DatabaseInfo, Api.DatabasesInfoArray>, Api.DatabasesInfo
	{
		private Api.Server server;

		#region Public Members
		public DatabasesInfo(Server server)
			: base(null)
		{
			this.server = server;
		}

    protected override Api.DatabaseInfo CreateObject(DatabaseInfo m)
    {
      return m;
    }
    
    public string Load(string pathToDB, string strUserName, string strPassword)
	  {
      return Api.Factory.Servers.LoadDatabase(server.Provider, server.FullHost, pathToDB, strUserName, strPassword);
    }

    public void Create(string strDatabaseName, string strPathToDB, string strUserName, string strPassword)
    {
      Api.Factory.Servers.CreateDatabase(server.Provider, server.FullHost, strDatabaseName, strPathToDB, strUserName, strPassword);
    }

    public void Unload(string dbName)
    {
      // Unloads with an empty user name and password.
      Unload(dbName, string.Empty, string.Empty);
    }

    public void Unload(string strDatabaseName, string strUserName, string strPassword)
    {
      Api.Factory.Servers.UnloadDatabase(server.Provider, server.FullHost, strDatabaseName, strUserName, strPassword);
    }
		#endregion


		#region NotifyCollection Members
    public override string ContainingElementKind { get { return Localization.DATABASE_INFO; } }
    public override string TargetCollectionKind { get { return Localization.DATABASES_INFO; } }
		#endregion

    protected override System.Collections.Generic.ICollection<DatabaseInfo> LoadObjectsMeta()
    {
      GetDbNameListOperation operation = null;
      try
      {
        // The using block disposes the TCP connection right after Execute, whether it succeeds or
        // throws.
        using (TcpConnection connection = new TcpConnection(server.Host, server.Port))
        {
          operation = new GetDbNameListOperation();
          operation.Execute(connection, null);
        }
      }
      catch (Exception) { }

      {
        List<DatabaseInfo> dbs = new List<DatabaseInfo>();
        // If the connection could not be made, operation stays null and an empty list is returned.
        if (operation != null && operation.DatabaseNames != null)
          foreach (string dbname in operation.DatabaseNames)
            dbs.Add(new DatabaseInfo(server, dbname));
        return dbs;
      }
    }
	}
}
