/*
 * Fetches one member of a fact-security range. The request is cube name, range index, dimension
 * index and member index, and the reply is a single Variant exposed as MemberName.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
	public class OlapFactSecurityMemberOperation : Operation
	{
		private readonly string cubeName;
		private readonly uint rangeIndex;
		private readonly uint dimensionIndex;
		private readonly uint memberIndex;
		private Variant memberName;

		public OlapFactSecurityMemberOperation(string cubeName, uint rangeIndex, uint dimensionIndex, uint memberIndex) : base(OperationCode.OLAP_FACTSECURITYMEMBER)
		{
			this.cubeName = cubeName;
			this.rangeIndex = rangeIndex;
			this.dimensionIndex = dimensionIndex;
			this.memberIndex = memberIndex;
		}
	
		/// <summary>
		/// Uses the same first three fields as the member-count request, with the member index
		/// appended last.
		/// </summary>
		protected override void Output(Writer writer)
		{
			writer.Write(cubeName);
			writer.Write(rangeIndex);
			writer.Write(dimensionIndex);
			writer.Write(memberIndex);
		}

		protected override void Input(Reader reader)
		{
			memberName = reader.ReadVariant();
		}

		public Variant MemberName
		{
			get
			{
				return memberName;
			}
		}
	}
}
