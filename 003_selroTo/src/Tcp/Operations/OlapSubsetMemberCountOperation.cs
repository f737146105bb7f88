/*
 * Counts the members of a named subset in a dimension. It sends the dimension name and subset
 * name, reads a success boolean, and reads the count as a Variant only when that boolean is true.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapSubsetMemberCountOperation : Operation
	{
		private readonly string dimensionName;
		private readonly string subsetName;
		private bool result;
		/// <summary>
		/// Pre-filled with a default Variant, so MemberCount still has a value when Result is
		/// false.
		/// </summary>
		private selroTo.Tcp.DTO.Variant memberCount = new selroTo.Tcp.DTO.Variant();
		public OlapSubsetMemberCountOperation(string dimensionName, string subsetName) : base(OperationCode.OLAP_SUBSETMEMCNT)
		{
			this.dimensionName = dimensionName;
			this.subsetName = subsetName;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(dimensionName);
			writer.Write(subsetName);
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadBoolean();
			if(result)
			{
				memberCount = reader.ReadVariant();
			}
		}

		public bool Result
		{
			get
			{
				return result;
			}
		}

		public selroTo.Tcp.DTO.Variant MemberCount
		{
			get
			{
				return memberCount;
			}
		}
	}
}
