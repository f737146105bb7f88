/*
 * Collection of the databases a client has open, with lookup and add/delete events inherited from
 * the meta-collection interfaces. Each factory method takes a Provider and a host string. Open
 * names the database, Create adds a storage path, and Load identifies it by path alone; Close
 * takes a string identifier.
 */
namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for IDatabases.
    /// </summary>
    [ComVisible(false)]
    public interface Databases : IMetaCollection<Database>, ICollectionDescription, INotifyCollection<DatabasesArray>
    {
        Database Open(Provider provider, String fullHost, String strDB, String strUserName, String strPassword);

        /// <summary>
        /// Create is the only factory here that takes both a database name and a path.
        /// </summary>
        Database Create(Provider provider, String fullHost, String strDB, String strPathToDB, String strUserName, String strPassword);

        Database Load(Provider provider, String fullHost, String pathToDB, String strUserName, String strPassword);

        void Close(String id);

        void Refresh();
    }
}
