/*
 * Looks up a user within a named group by index. It writes the group name, then the user index,
 * and exposes the single Variant reply as UserName. No success flag comes before the reply.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapUserGroupOperation : Operation
	{
		private readonly string groupName;
		private readonly uint userIndex;
		private selroTo.Tcp.DTO.Variant userName;

		public OlapUserGroupOperation(string groupName,uint userIndex) : base(OperationCode.OLAP_USERGROUP)
		{
			this.groupName			= groupName;
			this.userIndex			= userIndex;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(groupName);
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
