/*
 * Represents one analysis server identified by provider and full host name. The id is built from
 * both through the factory, and the display name is the host followed by a fixed suffix. The
 * databases collection is created once per server, and Refresh resets it. The monitor is created
 * on first access and reused after that. Host and instance stay empty, and the first read of Port
 * turns the not-requested marker into the failure marker.
 */
using System;
using System.Security;
using System.Diagnostics.CodeAnalysis;

namespace selroTo.GarroRen.Impl
{
    using selroTo;
    using selroTo.ProxyObjects;
    using a = selroTo.Api;

    internal class Server : NotifyObject, a.Server
    {
        private DateTime lastUpdated = DateTime.Now;
        private string id = String.Empty;
        private string name = String.Empty;
        /// <summary>
        /// Port markers: -2 means not yet requested, -1 means the lookup failed.
        /// </summary>
        private const int portNotRequested = -2;
        private const int portFailed = -1;
        private int port = portNotRequested;

        private a.Provider provider;
        private string fullHost;
        private string host;
        private string instance;
        protected DatabasesInfo databases;
        private a.ServerStatus status;
        private ProxyObjects.Monitor monitor;

        /// <summary>
        /// Shared constructor body; sets the id, host and provider and creates the databases
        /// collection that Refresh later resets.
        /// </summary>
        private void ctor(a.Provider provider,string fullHost)
        {
            this.id = a.Factory.CreateServerId(provider, fullHost);
            this.fullHost = fullHost;
            this.provider = provider;
            this.databases = new DatabasesInfo(this);
        }

        public Server(a.Provider provider, string fullHost)
        {
            ctor(provider, fullHost);
            // A full host of "myhost" gives the name "myhost (SSAS)", which ToString also returns.
            this.name = fullHost + " (SSAS)";
            host = instance = string.Empty;
        }

        public a.Provider Provider { get { return provider; } }

        public string Id { [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "read-write property")]get { return id; } }

        public string Name { get { return name; } }

        public a.MetaType MetaType { get { return a.MetaType.UnDefined; } }

        public a.DatabasesInfo Databases { get { return databases; } }

        public string FullHost { get { return fullHost; } }

        public string Host { get { return host; } }

        public string Instance { get { return instance; } }

        public a.ServerStatus Status { get { return status; } }

        public a.Monitor Monitor
        {
            get
            {
                if (monitor == null)
                {
                    monitor = new ProxyObjects.Monitor(this);
                }
                return monitor;
            }
        }

        /// <summary>
        /// The first read moves port from -2 to -1, so that read and every later one return -1.
        /// </summary>
        public int Port { get { if (port == portNotRequested) {port = portFailed;} return port; } }

        public void Refresh() { databases.Reset(); }

        public DateTime LastUpdated { get { return lastUpdated; } }

        public override string ToString()
        {
            return name;
        }

        #region InternalObject Members

        /// <summary>
        /// Always 0; the setter discards its value.
        /// </summary>
        public uint InternalId { get { return 0; } set { } }

        #endregion
    }
}
