/*
 * Requests how many property groups a dimension has. The dimension name is the only request field,
 * and the count comes back as a Variant rather than an integer.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
	public class OlapPropertyGrpCntOperation : Operation
	{
		private readonly string dimensionName;
		private Variant propertyGroupCount;

		public OlapPropertyGrpCntOperation(string dimensionName) : base(OperationCode.OLAP_PROPGRPCNT)
		{
			this.dimensionName = dimensionName;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(dimensionName);
		}

		protected override void Input(Reader reader)
		{
			propertyGroupCount = reader.ReadVariant();
		}

		public Variant PropertyGroupCount
		{
			get
			{
				return propertyGroupCount;
			}
		}
	}
}
