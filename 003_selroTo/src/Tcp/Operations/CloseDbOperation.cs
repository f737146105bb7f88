using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
namespace selroTo.Tcp.Operations
{
	/// <summary>
	/// Summary description for CloseDbOperation.
	/// </summary>
	public class CloseDbOperation : Operation
	{
		/// <summary>
		/// Held as a 16-bit flag because the server replies with a 16-bit value, not a boolean; any
		/// nonzero value means closed.
		/// </summary>
		private ushort isClosed; //no boolean in C++

		public CloseDbOperation() : base(OperationCode.DO_CLOSEDB)
		{
			this.isClosed = 0;  //FALSE: default value
		}

		public bool IsClosed
		{
			get
			{
				return (isClosed != 0);  //default value: FALSE
			}
		}

		protected override void Output(Writer writer)
		{
		}

		/// <summary>
		/// Overrides the standard flow so it can send the database name from the caller's context.
		/// It reads the reply directly, so Input is never used.
		/// </summary>
		public override void Execute(TcpConnection connection, ConnectionContext context)
		{
			connection.Writer.Write(Code);			
			connection.Writer.Write(context.DatabaseName);			
			connection.Writer.Flush();
			this.isClosed = connection.Reader.ReadUInt16();						
		}

		protected override void Input(Reader reader)
		{
		}
	}

}
