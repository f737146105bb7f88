using System.Collections.Generic;
using selroTo.Api;
using System.Runtime.InteropServices;

namespace selroTo.Api.FactoryHelper
{
    /// <summary>
    /// Provides servers source
    /// </summary>
    [ComVisible(false)]
    public interface ISource
    {
        /// <summary>
        /// Gets collection of servers
        /// </summary>
        /// <returns>Collection of servers</returns>
	    System.Collections.Generic.ICollection<string> GetServers();
        /// <summary>
        /// Removes server from repository
        /// </summary>
        /// <param name="fullHost">Full name of host</param>
        /// <returns>True if removing was successfull, False if there was not such a server with fullHost</returns>
	    bool RemoveServer(string fullHost);
        /// <summary>
        /// Adds a server to repository
        /// </summary>
        /// <param name="fullHost">Full name of host for the server</param>
        /// <returns>True if registration was successful, False if there was a server with the same fullHost already exist</returns>
	    bool RegisterServer(string fullHost);
    }
}
