/*
 * Checks whether a user belongs to a group. The group name is written before the user name, and
 * the answer comes back as a Variant rather than a boolean.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapUserInGroupOperation : Operation
	{
		private readonly string groupName;
		private readonly string userName;
		private selroTo.Tcp.DTO.Variant result;

		public OlapUserInGroupOperation(string groupName, string userName) :base(OperationCode.OLAP_USERINGROUP)
		{
			this.groupName = groupName;
			this.userName = userName;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(groupName);
			writer.Write(userName);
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
