using System;
using selroTo.Api;
using selroTo.Api.Old;
using selroTo.Ado;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Connection to the server through an ADO proxy; keeps the login details so it can reconnect.
	/// </summary>
	public class selroToConnection : Connection, IDisposable, obneDor.Connection
	{
		private bool m_isNewDb;
		protected ISelroto m_PC = null;
		private bool? m_isSecuredDb = null;
		protected string m_strHostName;
		protected string m_strDatabaseName;
		protected string m_strFileName;
		protected string m_strUserName;
		protected string m_strPassword;
		protected ReconnectDelegate m_ReconnectDelegate = null;

		/// <summary>
		/// Called before reconnecting; it may change the credentials, and returning false cancels
		/// the reconnect.
		/// </summary>
		public delegate bool ReconnectDelegate(ref string strUserName, ref string strPassword);

        public Api.Provider Provider { get { return provider; } }
		internal selroToConnection(bool isNewDb, string strHostName, string strDatabaseName, string strFileName, string strUserName, string strPassword, ReconnectDelegate reconnect)
		{
			m_isNewDb = isNewDb;
			m_strHostName = strHostName;
			m_strDatabaseName = strDatabaseName;
			m_strFileName = strFileName;
			// Null credentials become empty strings, so the ref parameters of the reconnect
			// delegate never get null.
			m_strUserName = (strUserName == null) ? string.Empty : strUserName;
			m_strPassword = (strPassword == null) ? string.Empty : strPassword;
			m_ReconnectDelegate = reconnect;
		}

        private selroTo.Api.Provider provider = Api.Provider.selroToAdo;

		public void Connect()
		{
			// Any previous session is closed first, so calling Connect twice does not leave two
			// sessions open.
			Disconnect();
			m_PC = CreateConnection();
		}

		public void Disconnect()
		{
			if(m_PC != null)
			{
				try
				{
					// m_PC is cleared even when Close throws, so the next call opens a new
					// session.
					Proxy.Close(false);
				}
				finally { m_PC = null; }
			}
		}

		/// <summary>
		/// Opens a connection when there is none; if the ping fails, reconnects unless the delegate
		/// refuses.
		/// </summary>
		public void EnsureConnect()
		{
			if(m_PC == null) m_PC = CreateConnection();
			else
			{
				if(!Proxy.Ping())
				{
					try
					{
						Disconnect();
					}
					catch(Exception){}
					if(m_ReconnectDelegate == null || m_ReconnectDelegate(ref m_strUserName, ref m_strPassword))
						m_PC = CreateConnection();
				}
			}
		}
		public string HostName { get { return m_strHostName; } }  
		public string DatabaseName { get { return m_strDatabaseName; } }   
		public string UserName { get { return m_strUserName; } }   
		public ISelroto pc { get { return m_PC; } }

        obneDor.Provider obneDor.Connection.Provider { get { return (obneDor.Provider)Provider; } }
        
		/// <summary>
		/// Получить значение флажка IsSecureDatabase
		/// </summary>
		public bool SecuredDB
		{
			get
			{
				// Read from the server once and then cached; the setter writes to the server
				// before it updates the cache.
				if(!m_isSecuredDb.HasValue)
					m_isSecuredDb = Proxy.IsSecureDatabase;
				return m_isSecuredDb.Value;
			}
			set
			{
				Proxy.IsSecureDatabase = value;
				m_isSecuredDb = value;
			}
		}

		/// <summary>
		/// Открыть соединение с БД
		/// </summary>
		protected ISelroto CreateConnection()
		{
			ISelroto pc = CreateSelrotoInstance();

			try
			{
				if (m_isNewDb)
					Proxy.CreateDatabase(m_strHostName, m_strDatabaseName, m_strFileName, m_strUserName, m_strPassword, m_isSecuredDb.Value);
				else
				{
					// When a file name is given the file is opened, otherwise the named database
					// on the server.
					if (string.IsNullOrEmpty(m_strFileName))
						Proxy.OpenServer(m_strHostName, m_strDatabaseName, m_strUserName, m_strPassword);
					else Proxy.OpenFile(m_strHostName, m_strFileName, m_strUserName, m_strPassword);
				}
			}
			catch (Exception sysEx)
			{
				// Wraps any failure; for a new database the message names the file, otherwise the
				// database.
				pc = null;
				if (m_isNewDb)
					throw new garroRenException("exCreateDbFailed", sysEx, m_strFileName);
				else throw new garroRenException("exConnectionFailed", sysEx, m_strDatabaseName);
			}
			return pc;
		}

        private selroTo.Ado.Proxy proxy;
        public selroTo.Ado.Proxy Proxy { get { return proxy; } }

        /// <summary>
        /// Replaces the stored proxy, so Proxy always points to the last instance created.
        /// </summary>
        private ISelroto CreateSelrotoInstance()
        {
            proxy = CreateProxyInstance();
            return proxy;
        }

        public static selroTo.Ado.Proxy CreateProxyInstance()
        {
            return new selroTo.Ado.Proxy();
        }

		/// <summary>
		/// saveChanges is ignored; m_PC is not cleared here.
		/// </summary>
		public void Dispose(bool saveChanges)
		{
			if (m_PC != null)
				Proxy.Disconnect();
		}

		public void Dispose()
		{
			this.Dispose(false);
		}
	}
}
