/*
 * Keeps the collection of known servers, loaded from the instance provider, and carries out
 * database load, create and unload on a server. Each of those three operations loads the list and
 * then, under a lock on it, finds the server by the given string or by the id derived from it. If
 * neither is found, it creates and adds the server. It then performs the database action and
 * refreshes that server. The Add overloads register a server only when its id is not already
 * present.
 */
using System.Collections.Generic;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
  internal class Servers : ResettableBaseMetaCollection<Api.Server, Api.Server, ServersArray>, selroTo.Api.Servers
  {
    public Servers()
      : base(null)
    {
    }

    public override string ContainingElementKind
    {
      get { return Localization.SERVER; }
    }

    public override string TargetCollectionKind
    {
      get { return Localization.SERVERS; }
    }

    public string LoadDatabase(Api.Provider provider, string fullHostOrServerId, string pathToDB, string strUserName, string strPassword)
    {
      // Ensures m_list is loaded before locking it and searching it.
      LoadObjectList();
      lock (m_list)
      {
        Api.Server s;
        string id = Factory.CreateServerId(provider, fullHostOrServerId);
        // The argument may be either a full host or a server id, so both are tried. For a full
        // host, the derived id matches servers added by id.
        if (!TryGetValue(fullHostOrServerId, out s) && !TryGetValue(id, out s))
        {
          s = Api.FactoryHelper.InstanceProvider.CreateServerL1(provider, fullHostOrServerId);
          Add(s);
        }

        // The database is opened only to get its name and is closed at once.
        Database d = Factory.Databases.Load(provider, fullHostOrServerId, pathToDB, strUserName, strPassword);
        string name = d.Name;
        d.Close();

        // Resets the server's databases so the change shows on next access.
        s.Refresh();
        return name;
      }
    }

    public void CreateDatabase(
      Api.Provider provider, string fullHostOrServerId,
      string strDatabaseName, string strPathToDB, string strUserName, string strPassword)
    {
      LoadObjectList();
      lock (m_list)
      {
        Api.Server s;
        string id = Factory.CreateServerId(provider, fullHostOrServerId);
        if (!TryGetValue(fullHostOrServerId, out s) && !TryGetValue(id, out s))
        {
          s = Api.FactoryHelper.InstanceProvider.CreateServerL1(provider, fullHostOrServerId);
          Add(s);
        }

        // The database is created and closed at once; only its effect on the server is kept.
        Database d = Factory.Databases.Create(
          provider, fullHostOrServerId,
        strDatabaseName, strPathToDB, strUserName, strPassword);
        d.Close();

        s.Refresh();
      }

    }

    public void UnloadDatabase(
      Api.Provider provider, string fullHostOrServerId,
      string strDatabaseName, string strUserName, string strPassword)
    {
      LoadObjectList();
      lock (m_list)
      {
        Api.Server s;
        string id = Factory.CreateServerId(provider, fullHostOrServerId);
        if (!TryGetValue(fullHostOrServerId, out s) && !TryGetValue(id, out s))
        {
          s = Api.FactoryHelper.InstanceProvider.CreateServerL1(provider, fullHostOrServerId);
          Add(s);
        }

        // Opened first to obtain an object on which Unload can be called.
        Database d = Factory.Databases.Open(provider, fullHostOrServerId, strDatabaseName, strUserName, strPassword);
        d.Unload();

        s.Refresh();
      }
    }

    /// <summary>
    /// Clears the collection so it is loaded again from the instance provider on next use.
    /// </summary>
    public void Refresh()
    {
      Reset();
    }

    protected override System.Collections.Generic.ICollection<Api.Server> LoadObjectsMeta()
    {
      return Api.FactoryHelper.InstanceProvider.ServersL1;
    }

    protected override Api.Server CreateObject(Api.Server m)
    {
      return m;
    }

    public Api.Server Add(Api.Provider provider, string fullHostName)
    {
      string id = Factory.CreateServerId(provider, fullHostName);
      Api.Server s;
      // Only the derived id is looked up, not the full host string.
      if (!TryGetValue(id, out s))
      {
        s = Api.FactoryHelper.InstanceProvider.RegisterServerL1(provider, fullHostName);
        // Registration may yield null; in that case nothing is added and null is returned.
        if (s != null)
        {
          Add(s);
        }
      }
      return s;
    }


    public Api.Server Add(string serverId)
    {
      Api.Server s;
      if (!TryGetValue(serverId, out s))
      {
        Api.Provider provider;
        string fullHostName;
        // An id that cannot be parsed into a provider and host registers nothing.
        if (Factory.TryToParseServerId(serverId, out provider, out fullHostName))
        {
          s = Api.FactoryHelper.InstanceProvider.RegisterServerL1(provider, fullHostName);
          if (s != null)
          {
            Add(s);
          }
        }
      }
      return s;
    }
  }
}
