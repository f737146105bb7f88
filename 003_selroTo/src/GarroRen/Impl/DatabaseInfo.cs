/*
 * Describes a database on a server by name. Name and Id both return the constructor's name,
 * MetaType is always Database, LastUpdated is the creation time, and InternalId always reads 0 and
 * ignores any value set on it.
 */
using System;
using selroTo.Api;
using selroTo.ProxyObjects;
using selroTo.Tcp.RW;

namespace selroTo.GarroRen.Impl
{
  public class DatabaseInfo : NotifyObject, selroTo.Api.DatabaseInfo, Identity
  {
     #region Data
		private selroTo.Api.Server server;
    private string name = null;
		private DateTime m_lastUpdated = DateTime.Now;
		#endregion


		#region DatabaseInfo Members
 		/// <summary>
 		/// Leaves server and name null.
 		/// </summary>
 		public DatabaseInfo()
		{
		}

		internal DatabaseInfo(selroTo.Api.Server server, string name)
		{
			this.server=server;
			this.name = name;
		}


		public selroTo.Api.Server Server
		{
			get { return server;	}
		}

    public string Name
    {
      get { return name;  }
    }
    
    public string Id
    {
      get { return name; }
    }

    public MetaType     MetaType {get { return MetaType.Database;}}

    public DateTime LastUpdated {	get { return m_lastUpdated; }	}
		#endregion

    #region InternalObject Members

    public uint InternalId
    {
      get { return 0; }
      set {  }
    }

    #endregion
  }

}
