/*
 * Sends a request with no arguments and keeps the reply as a Variant in Result, not as a boolean
 * as several other operations here do.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapIsSecureDatabaseOperation : Operation
	{
		private selroTo.Tcp.DTO.Variant result;

		public OlapIsSecureDatabaseOperation() : base(OperationCode.OLAP_ISSECUREDATABASE)
		{
		}
	
		protected override void Output(Writer writer)
		{
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadVariant();
		}

		public selroTo.Tcp.DTO.Variant Result
		{
			get
			{
				return result;
			}
		}
	}
}
