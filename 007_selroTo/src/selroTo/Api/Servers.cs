using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Represents an editable collection of servers
    /// </summary>
    [ComVisible(false)]
    public interface Servers : IEditableMetaCollection<Server>, INotifyCollection<ServersArray>
    {
        /// <summary>
        /// Adds a server by its id
        /// </summary>
        /// <param name="serverId">Id of the server</param>
        /// <returns>The added server</returns>
        Server Add(string serverId);
        /// <summary>
        /// Adds a server for the given provider and host
        /// </summary>
        /// <param name="provider">Provider of the server</param>
        /// <param name="fullHost">Full name of host for the server</param>
        /// <returns>The added server</returns>
        Server Add(Provider provider, string fullHost);
        /// <summary>
        /// Loads a database on a server
        /// </summary>
        /// <returns>Name of the loaded database</returns>
        string LoadDatabase(Provider provider, string fullHostOrServerId, string pathToDB, string strUserName, string strPassword);
        /// <summary>
        /// Creates a database on a server
        /// </summary>
        void CreateDatabase(Provider provider, string fullHostOrServerId, string strDatabaseName, string strPathToDB, string strUserName, string strPassword);
        /// <summary>
        /// Unloads a database from a server
        /// </summary>
        void UnloadDatabase(Provider provider, string fullHostOrServerId, string strDatabaseName, string strUserName, string strPassword);
        /// <summary>
        /// Refreshes the collection of servers
        /// </summary>
        void Refresh();
    }
}
