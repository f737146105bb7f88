/*
 * Requests the number of groups. It writes no request fields and keeps the reply as a Variant in
 * GroupCount.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapGroupCountOperation : Operation
	{
		private selroTo.Tcp.DTO.Variant groupCount;

		public OlapGroupCountOperation() : base(OperationCode.OLAP_GROUPCNT)
		{
		}
	
		protected override void Output(Writer writer)
		{
		}

		protected override void Input(Reader reader)
		{
			groupCount = reader.ReadVariant();
		}

		public selroTo.Tcp.DTO.Variant GroupCount
		{
			get
			{
				return groupCount;
			}
		}
	
	}
}
