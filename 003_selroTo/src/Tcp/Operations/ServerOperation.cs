using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
namespace selroTo.Tcp.Operations
{
	/// <summary>
	/// Summary description for ServerOperation.
	/// </summary>
	public abstract class ServerOperation : Operation
	{
		public ServerOperation(OperationCode code) : base(code)
		{
		}
		/// <summary>
		/// From the Operation class.  Executes an operation between server and client. 
		/// </summary>
		/// <param name="connection">Connection</param>
		/// <param name="context">ConnectionContext</param>
		public override void Execute(TcpConnection connection, ConnectionContext context)
		{
			// No connection context is sent, so these requests are not scoped to an open database.
			// Flushing before reading is required so the server sees the whole request.
			connection.Writer.Write(Code);
			Output(connection.Writer);
			connection.Writer.Flush();
			Input(connection.Reader);
		}
	}
}
