/*
 * Represents one server known to the client by its full host string. The constructor derives an
 * id, a display name, host, instance and possibly a port from that string. Otherwise the port is
 * looked up on first access to Port and cached, and a failed lookup marks the server as not
 * available. The databases collection is built at construction and the monitor on first use.
 */
using System;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
  internal class Server : ProxyObjects.NotifyObject, selroTo.Api.Server
  {
    /// <summary>
    /// Port sentinels: portNotRequested means no lookup has been made yet; portFailed means the
    /// lookup threw.
    /// </summary>
    const int portNotRequested = -2;
    const int portFailed = -1;

    Provider provider;

    string fullHost;
    string host;
    string instance;
    protected DatabasesInfo databases;
    private ServerStatus status;
    private ProxyObjects.Monitor monitor;

    /// <summary>
    /// Shared setup: the id comes from the provider and full host, and the databases collection is
    /// created here.
    /// </summary>
    private void ctor(Provider provider, string fullHost)
    {
      id = Factory.CreateServerId(provider, fullHost);

      this.fullHost = fullHost;
      this.provider = provider;

      databases = new DatabasesInfo(this);
    }

    public Provider Provider
    {
      get { return provider; }
    }

    public string Id
    {
      get { return id; }
    }

    public string Name
    {
      get { return name; }
    }

    public MetaType MetaType
    {
      get { return MetaType.UnDefined; }
    }

    public selroTo.Api.DatabasesInfo Databases
    {
      get { return databases; }
    }

    public string FullHost
    {
      get { return fullHost; }
    }

    public string Host
    {
      get { return host; }
    }

    public string Instance
    {
      get { return instance; }
    }

    public ServerStatus Status
    {
      get { return status; }
    }

    public selroTo.Api.Monitor Monitor
    {
      get
      {
        // Created on first access and reused afterwards.
        if (monitor == null)
        {
          monitor = new selroTo.ProxyObjects.Monitor(this);
        }
        return monitor;
      }
    }

    /// <summary>
    /// Only the databases collection is reset; host, port and status keep their values.
    /// </summary>
    public void Refresh()
    {
      databases.Reset();
    }

    #region Implementation of INotifyObject
    /// <summary>
    /// Set when the server object is created; nothing here changes it.
    /// </summary>
    DateTime lastUpdated = DateTime.Now;
    public DateTime LastUpdated
    {
      get
      {
        return lastUpdated;
      }
    }
    #endregion

    public override string ToString()
    {
      return name;
    }

    #region Implementation of InternalObject
    public uint InternalId
    {
      get
      {
        // Always 0; the setter ignores its value.
        return 0;
      }
      set
      {
      }
    }
    #endregion

    string id = string.Empty;
    string name = string.Empty;
    int port = portNotRequested;

    public Server(Provider provider, string fullHost)
    {
      ctor(provider, fullHost);

      // Splits the full host into host and instance; Port uses both for its lookup, unless the
      // host is "host:port", which names the port.
      selroTo.Server.Proxy.ParseServerName(fullHost, out host, out instance);
      TcpConnection.SplitPort(ref host, ref port);
      // The display name is the full host with a fixed suffix, and ToString returns it.
      name = fullHost + " (selroTo)";
    }

    public int Port
    {
      get
      {
        // Looked up at most once: after success or failure, port is no longer portNotRequested, so
        // later calls return the cached value, which is -1 after a failure.
        if (port == portNotRequested)
        {
          try
          {
            port = selroTo.Server.Proxy.GetServerPort(host, instance);
          }
          catch
          {
            port = portFailed;
            status = ServerStatus.NotAvailable;
          }
         }
        return port;
      }
    }
  }
}
