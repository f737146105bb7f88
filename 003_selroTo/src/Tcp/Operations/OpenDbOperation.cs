/*
 * Opens a database and collects the connection context that comes back. No parameters are written.
 * Input reads an OperationResult and, only when it equals NoError, a ConnectionContext that
 * NewContext exposes.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
namespace selroTo.Tcp.Operations
{
	/// <summary>
	/// Summary description for OpenDbOperation.
	/// </summary>
	public class OpenDbOperation : Operation
	{
		private OperationResult		result;
		private ConnectionContext	context;
		
		public OpenDbOperation() : base(OperationCode.DO_OPENDB)
		{
		}

		protected override void Output(Writer writer)
		{
		}
		
		protected override void Input(Reader reader)
		{
			result  = reader.ReadOperationResult();
			// The context is in the reply only on NoError. For any other result, NewContext stays
			// unset.
			if (result == OperationResult.NoError)
			{
				context = reader.ReadConnectionContext();
			}
		}

		public OperationResult Result
		{
			get
			{
				return result;
			}
		}		
		public ConnectionContext NewContext
		{
			get
			{
				return context;
			}
		}
	}
}
