/*
 * Keeps the list of known servers and routes database load, create and unload requests through
 * them. The list is filled from the instance provider's ServersL1, and CreateObject returns each
 * entry unchanged. Each database operation loads the list and locks it. It then finds the server
 * under the given string, or under the id built from provider and host, and creates and adds a
 * server if neither matches. After the factory call it refreshes that server so its databases are
 * read again. Servers can also be added directly by provider and host, or by a server id string.
 */
using System.Collections.Generic;
using System.Security;

using a = selroTo.Api;
using selroTo;
using selroTo.ProxyObjects;
using a2 = selroTo.Api;

namespace selroTo.GarroRen.Impl
{
    internal class Servers : ResettableBaseMetaCollection<a.Server, a.Server, a.ServersArray>, a.Servers
    {
        #region Constructor
        public Servers() : base(null) { }
        #endregion

        public override string ContainingElementKind { get { return Localization.SERVER; } }
        public override string TargetCollectionKind { get { return Localization.SERVERS; } }

        /// <summary>
        /// Returns the loaded database's name; the database is closed before the method returns, so
        /// the caller gets only the name.
        /// </summary>
        public string LoadDatabase(a.Provider provider, string fullHostOrServerId, string pathToDB, string strUserName, string strPassword)
        {
            // Runs before the lock, so m_list has been loaded when it is locked.
            LoadObjectList();
            string serverId = a.Factory.CreateServerId(provider, fullHostOrServerId);
            lock (m_list)
            {
                a.Server server;
                // Tries the argument as given first, since it may already be a server id, and then
                // the id derived from it as a host name.
                if (!TryGetValue(fullHostOrServerId, out server)
                    && !TryGetValue(serverId, out server))
                {
                    // A server not yet known is created and added, so the Refresh below has a
                    // server to act on.
                    server = a2.FactoryHelper.InstanceProvider.CreateServerL1(provider, fullHostOrServerId);
                    this.Add(server);
                }
                var database = a.Factory.Databases.Load(provider, fullHostOrServerId, pathToDB, strUserName, strPassword);
                // The name is read before Close.
                string dbname = ((selroTo.Api.Meta)database).Name;
                database.Close();
                server.Refresh();
                return dbname;
            }
        }

        public void CreateDatabase(a.Provider provider, string fullHostOrServerId, string strDatabaseName, string strPathToDB, string strUserName, string strPassword)
        {
            LoadObjectList();
            lock (m_list)
            {
                string serverId = a.Factory.CreateServerId(provider, fullHostOrServerId);
                a.Server server;
                if (!TryGetValue(fullHostOrServerId, out server)
                    && !TryGetValue(serverId, out server))
                {
                    server = a2.FactoryHelper.InstanceProvider.CreateServerL1(provider, fullHostOrServerId);
                    this.Add(server);
                }
                // The new database is closed straight away; only the server's database list is
                // refreshed.
                var database = a.Factory.Databases.Create(provider, fullHostOrServerId, strDatabaseName, strPathToDB, strUserName, strPassword);
                database.Close();
                server.Refresh();
            }
        }

        public void UnloadDatabase(a.Provider provider, string fullHostOrServerId, string strDatabaseName, string strUserName, string strPassword)
        {
            LoadObjectList();
            lock (m_list)
            {
                string serverId = a.Factory.CreateServerId(provider, fullHostOrServerId);
                a.Server server;
                if (!TryGetValue(fullHostOrServerId, out server)
                    && !TryGetValue(serverId, out server))
                {
                    server = a2.FactoryHelper.InstanceProvider.CreateServerL1(provider, fullHostOrServerId);
                    this.Add(server);
                }
                // Opened only so it can be unloaded.
                var database = a.Factory.Databases.Open(provider, fullHostOrServerId, strDatabaseName, strUserName, strPassword);
                database.Unload();
                server.Refresh();
            }
        }

        public void Refresh() { this.Reset(); }

        protected override ICollection<a.Server> LoadObjectsMeta() { return a2.FactoryHelper.InstanceProvider.ServersL1; }

        protected override a.Server CreateObject(a.Server m) { return m; }

        #region selroTo.Api.Servers Members

        /// <summary>
        /// Returns the existing server when the id is already listed. Otherwise it registers one
        /// with the provider and adds it only when registration returned a server, so the result
        /// can be null.
        /// </summary>
        public a.Server Add(a.Provider provider, string fullHostName)
        {
            string serverId = a.Factory.CreateServerId(provider, fullHostName);
            a2.Server server;
            if (!this.TryGetValue(serverId, out server))
            {
                server = a2.FactoryHelper.InstanceProvider.RegisterServerL1(provider, fullHostName);
                if (server != null)
                {
                    Add(server);
                }
            }
            return server;
        }

        public a.Server Add(string serverId)
        {
            a.Server server;
            if (!this.TryGetValue(serverId, out server))
            {
                a.Provider provider;
                string fullHostName;
                // When the id cannot be parsed, nothing is registered and the value left by the
                // failed lookup is returned.
                if (a.Factory.TryToParseServerId(serverId, out provider, out fullHostName))
                {
                    server = a2.FactoryHelper.InstanceProvider.RegisterServerL1(provider, fullHostName);
                    if (server != null)
                    {
                        Add(server);
                    }
                }
            }
            return server;
        }

        #endregion
    }
}
