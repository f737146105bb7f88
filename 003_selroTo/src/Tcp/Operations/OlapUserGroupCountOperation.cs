/*
 * Asks how many users belong to a named group. The group name is the only request field, and the
 * reply is kept as a Variant.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapUserGroupCountOperation : Operation
	{
		private readonly string groupName;
		private selroTo.Tcp.DTO.Variant userCount;

		public OlapUserGroupCountOperation(string groupName) : base(OperationCode.OLAP_USERGROUPCNT)
		{
			this.groupName = groupName;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(groupName);
		}

		protected override void Input(Reader reader)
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
