/*
 * Requests the weight of the parent-child link between two members of a dimension. The request is
 * the dimension, parent and child names, in that order, and the reply is a single double.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapWeightOperation :Operation
	{
		private readonly string dimensionName;
		private readonly string parentName;
		private readonly string childName;
		private double weight;
		public OlapWeightOperation(string dimensionName,string parentName,string childName) : base(OperationCode.OLAP_WEIGHT)
		{
			this.dimensionName = dimensionName;
			this.parentName = parentName;
			this.childName = childName;
		}
		
		protected override void Output(Writer writer)
		{
			writer.Write(dimensionName);
			writer.Write(parentName);
			writer.Write(childName);
		}

		protected override void Input(Reader reader)
		{
			weight = reader.ReadDouble();
		}

		public double Weight
		{
			get
			{
				return weight;
			}
		}
	}
}
