using System.Runtime.InteropServices;
using selroTo.Api;
using selroTo.Tcp.Operations;

namespace selroTo.ProxyObjects
{
	/// <summary>
	/// Monitors a selroTo (c) server: its operations, user sessions and modes.
	/// </summary>
	[ComVisible(true)]
	[ComDefaultInterface(typeof(obneDor.Monitor))]
	public partial class Monitor : Api.Monitor, obneDor.Monitor
	{
		/// <summary>
		/// Every cached property below starts as null, meaning not loaded yet; Refresh sets them
		/// back to null.
		/// </summary>
		private readonly Api.Server server;
		private bool? desperateMode = null;
		private MessageSeverity? severity = null;
		private selroTo.Arrays.OperationsArray pendingOps = null;
		private selroTo.Arrays.OperationsArray runningOps = null;
		private Api.UserThreadInfosArray userThreadInfos = null;
		private Api.UserSessionsArray userSessions = null;
		private bool? blockUsers = null;

		public Monitor(Api.Server server)
		{
			this.server = server;
		}

		/// <summary>
		/// Gets a <see cref="Server"/> that presents a master-server.
		/// </summary>
		public Api.Server Server
		{
			get { return this.server; }
		}

		/// <summary>
		/// Gets of sets desperate mode state on the server.
		/// </summary>
		public bool DesperateMode
		{
			get
			{
				// No server call reads this mode, so until it is set the getter reports false.
				if (this.desperateMode == null)
					this.desperateMode = false;
				return this.desperateMode.Value;
			}
			set
			{
				// A null cache always sends the value, even if it equals the default false.
				// Otherwise the server is called only on a change. The server call comes before
				// caching, so a throwing call leaves the cache as it was.
				if (this.desperateMode == null || this.DesperateMode != value)
				{
					this.SetDesperateMode(value);
					this.desperateMode = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets a selroTo (c) server's message severity level.
		/// </summary>
		public MessageSeverity MessageSeverity
		{
			get
			{
				// Like DesperateMode, this is never read from the server. Normal is assumed until
				// it is set.
				if (this.severity == null)
					this.severity = MessageSeverity.Info;
				return this.severity.Value;
			}
			set
			{
				// The server is updated first and the cache afterwards, so a failed call does not
				// record the new level.
				if (this.severity == null || this.MessageSeverity != value)
				{
					this.SetSeverity(value);
					this.severity = value;
				}
			}
		}

		/// <summary>
		/// Gets a <see cref="OperationsArray"/> that contain a list of operations,
		/// waited for executing. Maybe for synchronization purpose.
		/// (Example: a command issued, but a cube lock conflict occured,
		/// therefore the command waits for begin executing.)
		/// </summary>
		public Api.OperationsArray PendingOperations
		{
			get
			{
				// One call fills both pendingOps and runningOps, so the first of the two getters
				// loads the other list as well.
				if (this.pendingOps == null)
					this.LoadOperations();
				return this.pendingOps;
			}
		}

		/// <summary>
		/// Gets a <see cref="OperationsArray"/> that contain a list of operations,
		/// runned by master-server or slave-server.
		/// </summary>
		public Api.OperationsArray RunningOperations
		{
			get
			{
				if (this.runningOps == null)
					this.LoadOperations();
				return this.runningOps;
			}
		}

		/// <summary>
		/// Gets a <see cref="Api.UserSessionsArray"/> that contain a list of
		/// connected to <see cref="Monitor.Server"/> <see cref="UserSession"/>s.
		/// </summary>
		public Api.UserSessionsArray UserSessions
		{
			get
			{
				// Cached after the first load. Later calls return the same array until Refresh is
				// called.
				if (this.userSessions == null)
					this.LoadSessions();
				return this.userSessions;
			}
		}

		/// <summary>
		/// List of existing userThreadInfos on server.
		/// </summary>
		public Api.UserThreadInfosArray UserThreadInfos
		{
			get
			{
				if (this.userThreadInfos == null)
					this.LoadUserThreadInfo();
				return this.userThreadInfos;
			}
		}

		/// <summary>
		/// Gets or sets value that indicates whether server blocks users.
		/// </summary>
		public bool BlockUsers
		{
			get
			{
				// Unlike the other flags, this is read from the server on first access.
				if (this.blockUsers == null)
					blockUsers = IsBlockUsers();
				return this.blockUsers.Value;
			}
			set
			{
				// The cache is updated before the server call. If SetBlockUsers throws, the cache
				// still holds the new value.
				if (this.blockUsers == null || this.blockUsers.Value != value)
				{
					this.blockUsers = value;
					SetBlockUsers(value);
				}
			}
		}

		/// <summary>
		/// Disconnect all of sessions without any delay.
		/// </summary>
		/// <returns>Operation successful flag.</returns>
		public bool DisconnectAllSessions()
		{
			// A delay of 0 disconnects immediately.
			return DisconnectAllSessions(0);
		}

		/// <summary>
		/// Drops the cached values of the properties.
		/// </summary>
		public void Refresh()
		{
			// blockUsers is cleared here too, so BlockUsers reads the server again after a
			// Refresh.
			this.desperateMode = null;
			this.severity = null;
			this.pendingOps = null;
			this.runningOps = null;
			this.userThreadInfos = null;
			this.userSessions = null;
			this.blockUsers = null;
		}

		// ------------------ Explicit interface implementations
		obneDor.MessageSeverity obneDor.Monitor.MessageSeverity
		{
			// Casts between the two MessageSeverity enums by numeric value, so both enums must
			// keep the same member values.
			get { return (obneDor.MessageSeverity)this.MessageSeverity; }
			set { this.MessageSeverity = (MessageSeverity)value; }
		}

		obneDor.OperationsArray obneDor.Monitor.PendingOperations
		{
			get { return (obneDor.OperationsArray)this.PendingOperations; }
		}

		obneDor.OperationsArray obneDor.Monitor.RunningOperations
		{
			get { return (obneDor.OperationsArray)this.RunningOperations; }
		}

		obneDor._Server obneDor.Monitor.Server
		{
			get { return (obneDor._Server)this.Server; }
		}

		obneDor.UserThreadInfosArray obneDor.Monitor.UserThreadInfos
		{
			get { return (obneDor.UserThreadInfosArray)this.UserThreadInfos; }
		}

		obneDor.UserSessionsArray obneDor.Monitor.UserSessions
		{
			get { return (obneDor.UserSessionsArray)this.UserSessions; }
		}

		bool obneDor.Monitor.CancelSessionCalculation(obneDor.UserSession UserSession)
		{
			return this.CancelSessionCalculation((selroTo.Api.UserSession)UserSession);
		}

		bool obneDor.Monitor.DisconnectUserSession(obneDor.UserSession UserSession)
		{
			return this.DisconnectUserSession((selroTo.Api.UserSession)UserSession);
		}

		void obneDor.Monitor.SendClientMessage(obneDor.UserSession UserSession, string message)
		{
			this.SendClientMessage((selroTo.Api.UserSession)UserSession, message);
		}

		// ------------------ Copy the Server interface

		/// <summary>
		/// Sends a message to the client of one session
		/// </summary>
		public void SendClientMessage(Api.UserSession userSession, string message)
		{
			using (SendClientMessageOperation operation = new SendClientMessageOperation(this.Server, userSession, message))
			{
				operation.Execute();
			}
		}

		/// <summary>
		/// Broadcasts message to all users
		/// </summary>
		public bool BroadcastMessage(string message)
		{
			// Each operation is disposed after Execute. The result is Success, and server failures
			// are not thrown from here.
			using (BroadcastMessageOperation operation = new BroadcastMessageOperation(this.Server, message))
			{
				operation.Execute();
				return operation.Success;
			}
		}

		/// <summary>
		/// Cancels all calculations. !Desperate function!
		/// </summary>
		public bool CancelAllCalculations()
		{
			using (CancelAllCalculationsOperation operation = new CancelAllCalculationsOperation(this.Server))
			{
				operation.Execute();
				return operation.Success;
			}
		}

		/// <summary>
		/// Cancels calculation of the chosen session.
		/// </summary>
		public bool CancelSessionCalculation(Api.UserSession userSession)
		{
			using (CancelUserSessionCalculationOperation operation = new CancelUserSessionCalculationOperation(this.Server, userSession))
			{
				operation.Execute();
				return operation.Success;
			}
		}

		/// <summary>
		/// Disconnects all sessions after the given delay.
		/// </summary>
		/// <param name="delayBeforeDisconnect">Delay before disconnection, in seconds</param>
		public bool DisconnectAllSessions(int delayBeforeDisconnect)
        {
			// The delay is passed through unchanged; 0 means immediate disconnection.
			using (DisconnectAllSessionsOperation operation = new DisconnectAllSessionsOperation(this.Server, delayBeforeDisconnect))
			{
				operation.Execute();
				return operation.Success;
			}
		}

		/// <summary>
		/// Dicsonnects the chosen session
		/// </summary>
		public bool DisconnectUserSession(Api.UserSession userSession)
		{
			using (DisconnectUserSessionOperation operation = new DisconnectUserSessionOperation(this.Server, userSession))
			{
				operation.Execute();
				return operation.Success;
			}
		}

		// ------------------ Private methodes

		private void LoadOperations()
		{
			// Fresh arrays are created before the server call, so after a failed Execute the
			// properties return empty lists instead of reloading.
			this.pendingOps = new selroTo.Arrays.OperationsArray();
			this.runningOps = new selroTo.Arrays.OperationsArray();
			using (GetOperationsInfoOperation operation = new GetOperationsInfoOperation(this.Server, pendingOps, runningOps))
			{
				operation.Execute();
			}
		}

		private void SetSeverity(Api.MessageSeverity msgSeverity)
		{
			using (SetMinDebugMessageSeverityOperation operation = new SetMinDebugMessageSeverityOperation(this.Server, msgSeverity))
			{
				operation.Execute();
			}
		}

		private void SetDesperateMode(bool mode)
		{
			using (SetDesperateModeOperation operation = new SetDesperateModeOperation(this.Server, mode))
			{
				operation.Execute();
			}
		}

		private void LoadUserThreadInfo()
		{
			using (GetUserThreadInfoOperation operation = new GetUserThreadInfoOperation(this.Server))
			{
				operation.Execute();
				// Read before the operation is disposed, while its result is still available.
				this.userThreadInfos = operation.UserThreadInfos;
			}
		}

		private void LoadSessions()
		{
			using (GetUserSessionsOperation operation = new GetUserSessionsOperation(this.Server))
			{
				operation.Execute();
				this.userSessions = operation.UserSessions;
			}
		}

		private bool IsBlockUsers()
		{
			using (IsBlockUsersOperation operation = new IsBlockUsersOperation(this.Server))
			{
				operation.Execute();
				return operation.IsBlockUsers;
			}
		}

		private void SetBlockUsers(bool val)
		{
			using (SetBlockUsersOperation operation = new SetBlockUsersOperation(this.Server, val))
			{
				operation.Execute();
			}
		}
	}
}
