/*
 * Resolves a subset of a dimension by index. It writes the dimension name, then the index, reads a
 * success boolean, and reads the subset name Variant only when that boolean is true.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapSubsetOperation :Operation
	{
		private readonly string dimensionName;
		private readonly uint subsetIndex;
		private bool result;
		/// <summary>
		/// Default-constructed, so SubsetName holds a default Variant after a failed lookup.
		/// </summary>
		private selroTo.Tcp.DTO.Variant subsetName = new selroTo.Tcp.DTO.Variant();
		public OlapSubsetOperation(string dimensionName, uint subsetIndex) : base(OperationCode.OLAP_SUBSET)
		{
			this.dimensionName = dimensionName;
			this.subsetIndex = subsetIndex;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(dimensionName);
			writer.Write(subsetIndex);
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadBoolean();
			if(result)
			{
				subsetName = reader.ReadVariant();
			}
		}

		public bool Result
		{
			get
			{
				return result;
			}
		}

		public selroTo.Tcp.DTO.Variant SubsetName
		{
			get
			{
				return subsetName;
			}
		}
	}
}
