/*
 * Data holders for server monitoring plus a Monitor that caches server state.
 * UserThreadInfosArray, UserThreadInfo and OperationInfo carry user, thread and operation values
 * for both the Api and obneDor interfaces. Monitor keeps each value in a nullable field and fills
 * it on first read. Setters push a new value to the server only when it differs from the cache or
 * nothing is cached. Refresh clears most caches, so the next read loads again.
 */
using System.Runtime.InteropServices;
using selroTo.Api;
using Operation = selroTo.Api.Operation;
using OperationsArray = selroTo.Api.OperationsArray;

namespace selroTo.ProxyObjects
{
	[ComVisible(true)]
	[ComDefaultInterface(typeof(obneDor.UserThreadInfosArray))]
	public class UserThreadInfosArray : Collection<selroTo.Api.UserThreadInfo>, selroTo.Api.UserThreadInfosArray, obneDor.UserThreadInfosArray
	{
		#region UserThreadInfosArray Members

		bool obneDor.UserThreadInfosArray.Contains(obneDor.UserThreadInfo t)
		{
			return Contains((selroTo.Api.UserThreadInfo) t);
		}

		System.Collections.IEnumerator obneDor.UserThreadInfosArray.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		int obneDor.UserThreadInfosArray.IndexOf(obneDor.UserThreadInfo Item)
		{
			return IndexOf((selroTo.Api.UserThreadInfo) Item);
		}

		obneDor.UserThreadInfo obneDor.UserThreadInfosArray.this[int Index]
		{
			get { return (obneDor.UserThreadInfo) this[Index]; }
		}

		#endregion
	}

	[ComDefaultInterface(typeof(obneDor.UserThreadInfo))]
	[ComVisible(true)]
	public class UserThreadInfo : selroTo.Api.UserThreadInfo, obneDor.UserThreadInfo
	{
		/// <summary>
		/// The public fields can be changed directly, even though the interface properties only
		/// read them.
		/// </summary>
		public string userName;
		public int threadId;

		public UserThreadInfo(string userName, int threadId)
		{
			this.userName = userName;
			this.threadId = threadId;
		}

		#region UserThreadInfo Members

		public int ThreadId
		{
			get { return threadId; }
		}

		public string UserName
		{
			get { return userName; }
		}

		#endregion
	}

	[ComVisible(true)]
	[ComDefaultInterface(typeof(obneDor.Operation))]
	public class OperationInfo : Operation, obneDor.Operation
	{
		/// <summary>
		/// -1 marks an unknown thread, and ToString then omits the thread part.
		/// </summary>
		private int threadId;
		private string opName;
		private string userName;

		public OperationInfo()
		{
			threadId = -1;
			opName = userName = string.Empty;
		}

		public OperationInfo(string opName, string userName)
			: this(-1, opName, userName)
		{
		}

		public OperationInfo(int threadId, string opName, string userName)
		{
			this.threadId = threadId;
			this.opName = opName;
			this.userName = userName;
		}

		#region Operation Members

		public string OperationName
		{
			get { return opName; }
			set { opName = value; }
		}

		public int ThreadId
		{
			get { return threadId; }
			set { threadId = value; }
		}

		public string UserName
		{
			get { return userName; }
			set { userName = value; }
		}

		#endregion

		/// <summary>
		/// Example: thread 255, operation "Load" and user "u" give "Load (user=u; thread id=0xFF)".
		/// With thread -1 the result is "Load (user=u)".
		/// </summary>
		public override string ToString()
		{
			if (threadId != -1)
				return string.Format("{0} (user={1}; thread id=0x{2:X})", OperationName, UserName, threadId);
			else
				return string.Format("{0} (user={1})", OperationName, UserName);
		}
	}

	[ComVisible(true)]
	[ComDefaultInterface(typeof(obneDor.Monitor))]
	public partial class Monitor : selroTo.Api.Monitor, obneDor.Monitor
	{
		private readonly Server server;
		/// <summary>
		/// Null means not yet known. The getter then returns false without asking the server, while
		/// a setter always pushes its value.
		/// </summary>
		private bool? desperateMode;
		private MessageSeverity? severity;
		private selroTo.Arrays.OperationsArray pendingOps;
		private selroTo.Arrays.OperationsArray runningOps;
		private selroTo.Api.UserThreadInfosArray userThreadInfos;
		private UserSessionsArray userSessions;
		private bool? blockUsers;

		public Monitor(Server server)
		{
			this.server = server;
		}

		#region Monitor Members

		public Server Server
		{
			get { return server; }
		}

		/// <summary>
		/// The getter only defaults an unknown value to false. The setter calls SetDesperateMode
		/// before caching, so the cached value stays unchanged if that call throws.
		/// </summary>
		public bool DesperateMode
		{
			get
			{
				if (desperateMode == null)
					desperateMode = false;
				return desperateMode.Value;
			}
			set
			{
				// With no cache, the null test short-circuits, so the call to SetDesperateMode is
				// never skipped.
				if (desperateMode == null || DesperateMode != value)
				{
					SetDesperateMode(value);
					desperateMode = value;
				}
			}
		}

		/// <summary>
		/// Same caching rule as DesperateMode: an unknown severity reads as
		/// MessageSeverity.Undefined.
		/// </summary>
		public MessageSeverity MessageSeverity
		{
			get
			{
				if (severity == null)
					severity = MessageSeverity.Undefined;
				return severity.Value;
			}
			set
			{
				if (severity == null || MessageSeverity != value)
				{
					SetSeverity(value);
					severity = value;
				}
			}
		}

		/// <summary>
		/// Both operation getters call LoadOperations when their own field is null.
		/// </summary>
		public OperationsArray PendingOperations
		{
			get
			{
				if (pendingOps == null)
					LoadOperations();
				return pendingOps;
			}
		}

		public OperationsArray RunningOperations
		{
			get
			{
				if (runningOps == null)
					LoadOperations();
				return runningOps;
			}
		}

		public UserSessionsArray UserSessions
		{
			get
			{
				if (userSessions == null)
					LoadSessions();
				return userSessions;
			}
		}

		public selroTo.Api.UserThreadInfosArray UserThreadInfos
		{
			get
			{
				if (userThreadInfos == null)
					LoadUserThreadInfo();
				return userThreadInfos;
			}
		}

		/// <summary>
		/// Unlike the other flags, an unknown value is read from IsBlockUsers. The setter caches
		/// before calling SetBlockUsers, so a throwing call leaves the new value cached.
		/// </summary>
		public bool BlockUsers
		{
			get
			{
				if (blockUsers == null)
					blockUsers = IsBlockUsers();
				return blockUsers.Value;
			}
			set
			{
				if (blockUsers == null || blockUsers.Value != value)
				{
					blockUsers = value;
					SetBlockUsers(value);
				}
			}
		}

		public bool DisconnectAllSessions()
		{
			return DisconnectAllSessions(0);
		}

		/// <summary>
		/// Renew all monitor information
		/// </summary>
		public void Refresh()
		{
			// blockUsers is not cleared, so it keeps its last read or set value after Refresh.
			desperateMode = null;
			severity = null;
			pendingOps = null;
			runningOps = null;
			userThreadInfos = null;
			userSessions = null;
		}

		#endregion

		#region Monitor Members

		obneDor.MessageSeverity obneDor.Monitor.MessageSeverity
		{
			// The enum cast maps by underlying numeric value, so both MessageSeverity enums must
			// keep matching numbers.
			get { return (obneDor.MessageSeverity) MessageSeverity; }
			set { MessageSeverity = (MessageSeverity) value; }
		}

		obneDor.OperationsArray obneDor.Monitor.PendingOperations
		{
			get { return (obneDor.OperationsArray) PendingOperations; }
		}

		obneDor.OperationsArray obneDor.Monitor.RunningOperations
		{
			get { return (obneDor.OperationsArray) RunningOperations; }
		}

		obneDor._Server obneDor.Monitor.Server
		{
			get { return (obneDor._Server) this.Server; }
		}

		obneDor.UserThreadInfosArray obneDor.Monitor.UserThreadInfos
		{
			get { return (obneDor.UserThreadInfosArray) UserThreadInfos; }
		}

		obneDor.UserSessionsArray obneDor.Monitor.UserSessions
		{
			get { return (obneDor.UserSessionsArray) UserSessions; }
		}

		bool obneDor.Monitor.CancelSessionCalculation(obneDor.UserSession UserSession)
		{
			return CancelSessionCalculation((selroTo.Api.UserSession) UserSession);
		}

		bool obneDor.Monitor.DisconnectUserSession(obneDor.UserSession UserSession)
		{
			return DisconnectUserSession((selroTo.Api.UserSession) UserSession);
		}

		void obneDor.Monitor.SendClientMessage(obneDor.UserSession UserSession, string message)
		{
			SendClientMessage((selroTo.Api.UserSession) UserSession, message);
		}

		#endregion
	}
}
