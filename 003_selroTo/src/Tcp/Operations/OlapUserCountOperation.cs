/*
 * Requests the number of users with an empty request body. The reply is kept as a Variant in
 * UserCount.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapUserCountOperation : Operation
	{
		private selroTo.Tcp.DTO.Variant userCount;

		public OlapUserCountOperation() :base (OperationCode.OLAP_USERCNT)
		{
		}

		protected override void Output(selroTo.Tcp.RW.Writer writer)
		{
		}

		protected override void Input(selroTo.Tcp.RW.Reader reader)
		{
			userCount = reader.ReadVariant();
		}

		public selroTo.Tcp.DTO.Variant UserCount
		{
			get
			{
				return userCount;
			}
		}

	}
}
