namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for IMonitor.
    /// </summary>
    [ComVisible(false)]
    public interface Monitor
    {
        /// <summary>
        /// The server being monitored.
        /// </summary>
        Server Server { get;}

        /// <summary>
        /// Operations queued on the server but not yet started.
        /// </summary>
        OperationsArray PendingOperations { get; }

        /// <summary>
        /// Operations the server is running at present.
        /// </summary>
        OperationsArray RunningOperations { get; }

        /// <summary>
        /// Per-thread information for user threads.
        /// </summary>
        UserThreadInfosArray UserThreadInfos { get; }

        /// <summary>
        /// Sessions currently connected; a session from here is what the disconnect and cancel
        /// methods take.
        /// </summary>
        UserSessionsArray UserSessions { get; }
        #region Properies

        /// <summary>
        /// Gets or sets the minimum message severity at which Api application 
        /// starts receiving monitoring messages.
        /// </summary>
        MessageSeverity MessageSeverity
        { get; set;}

        /// <summary>
        /// Gets or sets a value indicating whether this server's in desperate mode.
        /// </summary>
        /// <value><c>true</c> if desperate; otherwise, <c>false</c>.</value>
        bool DesperateMode
        { get; set;}

        /// <summary>
        /// Gets or sets a value indicating whether server blocks new user connections.
        /// </summary>
        /// <value><c>true</c> if block user connections; otherwise, <c>false</c>.</value>
        bool BlockUsers
        { get; set;}

        #endregion

        #region Methods

        /// <summary>
        /// Disconnects a client designated by the specified session.
        /// </summary>
        /// <param name="userSession">User session.</param>
        bool DisconnectUserSession(UserSession userSession);

        /// <summary>
        /// Disconnects all sessions.
        /// </summary>
        bool DisconnectAllSessions();

        /// <summary>
        /// Disconnects all sessions.
        /// </summary>
        /// <param name="delayBeforeDisconnect">Delay in ms before server will disconnect own user sessions.</param>
        bool DisconnectAllSessions(int delayBeforeDisconnect);

        /// <summary>
        /// Cancels the calculation implied by session.
        /// </summary>
        /// <param name="userSession">User session.</param>
        bool CancelSessionCalculation(UserSession userSession);

        /// <summary>
        /// Cancels every running calculation and returns a bool result.
        /// </summary>
        bool CancelAllCalculations();
        /// <summary>
        /// Sends client message.
        /// </summary>
        /// <param name="userSession">The user session.</param>
        /// <param name="message">The message.</param>
        void SendClientMessage(UserSession userSession, String message);

        /// <summary>
        /// Sends the message to every session.
        /// </summary>
        bool BroadcastMessage(String message);

        /// <summary>
        /// Re-reads the monitoring lists from the server.
        /// </summary>
        void Refresh();
        #endregion
    }
}
