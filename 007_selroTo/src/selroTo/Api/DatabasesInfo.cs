/*
 * Server-side list of databases as DatabaseInfo entries, reached through Server.Databases. Unlike
 * Databases, these methods take no provider or host.
 */
namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    using System.Diagnostics.CodeAnalysis;
    
    /// <summary>
    /// Summary description for IDatabasesInfo.
    /// </summary>
    [ComVisible(false)]
    public interface DatabasesInfo : IMetaCollection<DatabaseInfo>, ICollectionDescription, INotifyCollection<DatabasesInfoArray>
    {
        /// <summary>
        /// Load returns a string, not a DatabaseInfo.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.String")]
        String Load(String pathToDB, String strUserName, String strPassword);

        void Create(String strDatabaseName, String strPathToDB, String strUserName, String strPassword);

        /// <summary>
        /// Unload has two forms: by identifier alone, or by name with user credentials.
        /// </summary>
        void Unload(String id);

        void Unload(String strDatabaseName, String strUserName, String strPassword);
    }
}
