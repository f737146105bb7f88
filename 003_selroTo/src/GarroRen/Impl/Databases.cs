/*
 * Collection of open database handles, keyed by id. Open, Create and Load all go through the
 * private Open. It builds the id and refreshes a matching handle, or creates one through the
 * instance provider, subscribes to its OnClosed event and adds it. When a handle closes,
 * OnCloseDatabase removes it; after an unload it also removes every handle whose id starts with
 * the same provider, host and database with no user, and then refreshes that server.
 */
using System;

using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	public class Databases : Api.MetaCollection<Api.Database>, Api.Databases
  {
		#region Databases Members
    public Databases()
		{
		}
		
		public Api.Database           Open(Provider provider, string strServer, string strDB, string strUserName, string strPassword)
		{
      return Open(provider, false, strServer, strDB, null, strUserName, strPassword);
		}

		public Api.Database           Create(Provider provider, string strServer, string strDB, string strFile, string strUserName, string strPassword)
		{
      return Open(provider, true, strServer, strDB, strFile, strUserName, strPassword);
		}

    public Api.Database Load(Provider provider, string strServer, string strFile, string strUserName, string strPassword)
    {
      // Load passes an empty database name, so the id lookup uses an empty name.
      return Open(provider, false, strServer, "", strFile, strUserName, strPassword);
    }

    private Api.Database Open(Provider provider, bool isNewDb, string strServer, string strDB, string fileName, string strUserName, string strPassword)
    {
      Api.Database db;
      string id = selroTo.Api.Factory.CreateDatabaseId(provider, strServer, strDB, strUserName);
      // An existing handle is refreshed instead of recreated; isNewDb and fileName have no effect
      // then.
      if (TryGetValue(id, out db))
      {
        db.Refresh();
      }
      else
      {
        db = selroTo.Api.FactoryHelper.InstanceProvider.CreateDatabaseL1(provider, isNewDb, strServer, strDB, fileName, strUserName, strPassword);
        // A null result from the provider becomes a NullReferenceException here.
        if (db == null)
          throw new NullReferenceException();
        db.OnClosed += new selroTo.Api.CloseDatabaseHandler(OnCloseDatabase);
        Add(db);
      }
      return db;
    }

    void OnCloseDatabase(Api.Database db, bool isDisconnected)
    {
      Remove(db);

      // Only an unload (false) goes on to remove related handles and refresh the server.
      if (!isDisconnected)
      {
        Api.Provider prov;
        string Host;
        string strDB, strUser;
        if (selroTo.Api.Factory.TryToParseDatabaseId(db.Id, out prov, out Host, out strDB, out strUser))
        {
          // Built with a null user, this id is compared as an ordinal prefix against each handle
          // id.
          string strDbPrefix = selroTo.Api.Factory.CreateDatabaseId(prov, Host, strDB, null);
          int i = 0;
          while (i < m_list.Count)
          {
            // The entry at index i is removed when its id starts with the prefix; the index only
            // advances past entries that are kept.
            if (m_list[i].Id.StartsWith(strDbPrefix, StringComparison.Ordinal))
            {
              // The map and the list are kept in step: after RemoveAt, the stored indexes at or
              // after i move down by one.
              m_map.Remove(m_list[i].Id);
              m_list.RemoveAt(i);
          
              DecreaseMapIndexes(i);
            }
            else
              i++;
          }

          selroTo.Api.Server srv;
          // The server is refreshed only if Factory.Servers knows the host.
          if (selroTo.Api.Factory.Servers.TryGetValue(Host, out srv))
            srv.Refresh();
        } 
      }
    }

		public void                         Close(string id)
		{
      Api.Database db;
			if (TryGetValue(id, out db))
			{
        // The entry is removed from the map and the list before db.Close runs, so the handle is
        // already gone when OnClosed fires.
        m_map.Remove(id);
        for (int i=0; i<m_list.Count; i++)
        {
          if (string.Compare(m_list[i].Id, id) == 0)
            {
              m_list.RemoveAt(i);
              DecreaseMapIndexes(i);
              break;
            }
        }        
        db.Close();
      }
		}
    #endregion
    
    #region Cache Members

    /// <summary>
    /// Does nothing.
    /// </summary>
    public void Refresh()
    {
    }

    #endregion
    
    /// <summary>
    /// Removing list index 2 from five entries turns stored indexes 3 and 4 into 2 and 3; the
    /// callers have already removed the map entry of index 2.
    /// </summary>
    protected void DecreaseMapIndexes(int threshold)
    {
      foreach (Tag t in m_map.Values)
      {
        if (t.idx >= threshold)
          t.idx--;
      }
    }

    #region NotifyObject Members
    public string       ContainingElementKind { get { return Localization.DATABASE; } }
    public string       TargetCollectionKind  { get { return Localization.DATABASES; } }

    /// <summary>
    /// These event accessors throw, so nothing can subscribe to add or delete notifications.
    /// </summary>
    event NotifyCollectionHandler<DatabasesArray> INotifyCollection<DatabasesArray>.OnAdd
    {
      add { throw new NotImplementedException(); }
      remove { throw new NotImplementedException(); }
    }
  
    event NotifyCollectionHandler<DatabasesArray> INotifyCollection<DatabasesArray>.OnDelete
    {
      add { throw new NotImplementedException(); }
      remove { throw new NotImplementedException(); }
    }

    event NotifyCollectionHandler Api.INotifyCollection.OnAdd
    {
      add { throw new Exception("The method or operation is not implemented."); }
      remove { throw new Exception("The method or operation is not implemented."); }
    }

    event NotifyCollectionHandler Api.INotifyCollection.OnDelete
    {
      add { throw new Exception("The method or operation is not implemented."); }
      remove { throw new Exception("The method or operation is not implemented."); }
    }

    #endregion
  }
}
