using System;
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
namespace selroTo.Tcp.Operations
{
	/// <summary>
	/// Summary description for MonitorOperation.
	/// </summary>
	public abstract class MonitorOperation : Operation, IDisposable
	{
		/// <summary>
		/// Each monitor operation owns its own connection, opened from the host and port, instead
		/// of sharing the caller's connection; Dispose closes it.
		/// </summary>
		private TcpConnection connection;
		/// <summary>
		/// Constructor of MonitorOperation class
		/// </summary>
		/// <param name="opCode">OperationCode</param>
		/// <param name="server">Db server</param>
		protected MonitorOperation(OperationCode opCode, selroTo.Api.Server server) : this(opCode, server.Host, server.Port)
		{			
		}

        /// <summary>
        /// Constructor of MonitorOperation class
        /// </summary>
        /// <param name="opCode">OperationCode</param>
        /// <param name="hostName">Server name</param>
        /// <param name="portNumber">Port number</param>
        protected MonitorOperation(OperationCode opCode, string hostName, Int32 portNumber) : base(opCode)
        {
            connection = new TcpConnection(hostName, portNumber);
        }

		/// <summary>
		/// Get the Connection property.
		/// </summary>
		public TcpConnection Connection
		{
			get
			{
				return connection;
			}
		}
		/// <summary>
		/// execute the operation.
		/// use this one instead of the other one.
		/// </summary>
		[Obsolete("Input parameters not use.")]		
		public override void Execute(TcpConnection connection, ConnectionContext context)
		{		
			// Both arguments are ignored; the request always goes over this operation's own
			// connection.
			Execute();
		}

		/// <summary>
		/// From the Operation class. Executes an remote operation to get the details
		/// for the given admin event
		/// </summary>
		public virtual void Execute()
		{	
			// Wire order is opcode, then parameters, then flush, and only then the reply is read.
			// Reading before the flush would wait on a request never sent.
			this.connection.Writer.Write(Code);			
			Output(connection.Writer);
			this.connection.Writer.Flush();
						
			Input(connection.Reader);						
		}
				
		/// <summary>
		/// Serializes the operation parameters.
		/// </summary>
		/// <param name="writer">Writer</param>
		protected override void Output(Writer writer)
		{	
		}

		/// <summary>
		/// Deserializes the operation response.
		/// </summary>
		/// <param name="reader">Reader</param>
		protected override void Input(Reader reader)   
		{
			// The default monitor reply is a single boolean; subclasses with richer replies
			// override this.
			this.success = reader.ReadBoolean();
		}

		public void Dispose()
		{
			this.connection.Dispose();
		}
	}
}
