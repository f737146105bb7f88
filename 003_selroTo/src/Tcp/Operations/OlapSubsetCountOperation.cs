/*
 * Asks how many subsets a dimension has. The reply begins with a success boolean, and the count
 * Variant follows only when that boolean is true.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapSubsetCountOperation : Operation
	{
		private readonly string dimensionName;
		private bool result;
		/// <summary>
		/// Default-constructed, so SubsetCount holds a default Variant rather than an unassigned
		/// field when the flag is false.
		/// </summary>
		private selroTo.Tcp.DTO.Variant subsetCount = new selroTo.Tcp.DTO.Variant();
		public OlapSubsetCountOperation(string dimensionName) : base(OperationCode.OLAP_SUBSETCNT)
		{
			this.dimensionName = dimensionName;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(dimensionName);
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadBoolean();
			if(result)
			{
				subsetCount = reader.ReadVariant();
			}
		}

		public bool Result
		{
			get
			{
				return result;
			}
		}

		public selroTo.Tcp.DTO.Variant SubsetCount
		{
			get
			{
				return subsetCount;
			}
		}
	}
}
