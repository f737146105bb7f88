/*
 * Queries a property of a dimension member for a given property group. The request is dimension
 * name, member name and property group name, in that order. The reply is one Variant exposed as
 * PropertyName, with no success flag before it.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
	public class OlapMemberPropertyOperation : Operation
	{
		private readonly string dimensionName;
		private readonly string memberName;
		private readonly string propertyGroupName;
		private Variant propertyName;

		public OlapMemberPropertyOperation(string dimensionName, string memberName, string propertyGroupName) : base(OperationCode.OLAP_MEMBERPROPERTY)
		{
			this.dimensionName = dimensionName;
			this.memberName = memberName;
			this.propertyGroupName = propertyGroupName;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(dimensionName);
			writer.Write(memberName);
			writer.Write(propertyGroupName);
		}

		protected override void Input(Reader reader)
		{
			propertyName = reader.ReadVariant();
		}

		public Variant PropertyName
		{
			get
			{
				return propertyName;
			}
		}
	}
}
