using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Provides methods for database instance information, which you need for
    /// establishing the connection.
    /// </summary>
    [ComVisible(false)]
    public interface Server : Meta, INotifyObject
    {
        /// <summary>
        /// The access path used to reach this server.
        /// </summary>
        Provider Provider
        { get; }

        /// <summary>
        /// The complete address string; Host, Instance and Port are parts of it.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
        String FullHost
        { get;}

        /// <summary>
        /// Host name part of the address.
        /// </summary>
        String Host
        { get; }

        /// <summary>
        /// Instance name part of the address.
        /// </summary>
        String Instance
        { get; }

        /// <summary>
        /// Port number part of the address.
        /// </summary>
        int Port
        { get; }

        /// <summary>
        /// Status as last read, which Refresh updates.
        /// </summary>
        ServerStatus Status
        { get; }

        /// <summary>
        /// Databases on this server.
        /// </summary>
        DatabasesInfo Databases
        { get; }

        /// <summary>
        /// Session and operation monitoring for this server.
        /// </summary>
        Monitor Monitor
        { get; }

        /// <summary>
        /// Re-reads status and lists from the server.
        /// </summary>
        void Refresh();
    }
}
