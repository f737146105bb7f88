/*
 * Looks up a group name by index. The index is the only request field, and the reply Variant is
 * exposed as GroupName.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapGroupOperation : Operation
	{
		private readonly uint groupIndex;
		private selroTo.Tcp.DTO.Variant groupName;

		public OlapGroupOperation(uint groupIndex) : base(OperationCode.OLAP_GROUP)
		{
			this.groupIndex = groupIndex;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(groupIndex);
		}

		protected override void Input(Reader reader)
		{
			groupName = reader.ReadVariant();
		}

		public selroTo.Tcp.DTO.Variant GroupName
		{
			get
			{
				return groupName;
			}
		}
	}
}
