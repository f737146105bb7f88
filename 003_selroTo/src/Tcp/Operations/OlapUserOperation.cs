/*
 * Resolves a user index to a user name. The index is the only request field, and the reply is one
 * Variant read into UserName.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapUserOperation : Operation
	{
		private readonly uint userIndex;
		private selroTo.Tcp.DTO.Variant userName;

		public OlapUserOperation(uint userIndex) : base(OperationCode.OLAP_USER)
		{
			this.userIndex = userIndex;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(userIndex);
		}

		protected override void Input(Reader reader)
		{
			userName = reader.ReadVariant();
		}

		public selroTo.Tcp.DTO.Variant UserName
		{
			get
			{
				return userName;
			}
		}
	}
}
