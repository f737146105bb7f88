namespace selroTo.Api
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for IDatabaseInfo.
    /// </summary>
    [ComVisible(false)]
    public interface DatabaseInfo : Meta, INotifyObject
    {
        /// <summary>
        /// The server that hosts this database, which supplies the host, port and provider needed
        /// to open it.
        /// </summary>
        Server Server
        { get;}

    }
}
