/*
 * Fetches one member of a named subset by index. The request is dimension name, subset name and
 * member index, in that order. The reply is a success boolean followed, only on success, by the
 * member as a Variant.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapSubsetMemberOperation : Operation
	{
		private readonly string dimensionName;
		private readonly string subsetName;
		private readonly uint memberIndex;
		private bool result;
		/// <summary>
		/// Stays the default Variant whenever Result is false.
		/// </summary>
		private selroTo.Tcp.DTO.Variant memberName = new selroTo.Tcp.DTO.Variant();
		public OlapSubsetMemberOperation(string dimensionName, string subsetName, uint memberIndex) : base(OperationCode.OLAP_SUBSETMEMBER)
		{
			this.dimensionName = dimensionName;
			this.subsetName = subsetName;
			this.memberIndex = memberIndex;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(dimensionName);
			writer.Write(subsetName);
			writer.Write(memberIndex);
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadBoolean();
			if(result)
			{
				memberName = reader.ReadVariant();
			}
		}

		public bool Result
		{
			get
			{
				return result;
			}
		}

		public selroTo.Tcp.DTO.Variant MemberName
		{
			get
			{
				return memberName;
			}
		}
	}
}
