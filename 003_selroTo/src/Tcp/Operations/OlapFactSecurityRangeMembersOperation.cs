/*
 * Retrieves the members of one dimension in one fact-security range of a cube in a single reply,
 * rather than one index at a time. The reply is one Variant exposed as MemberNames.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
	public class OlapFactSecurityRangeMembersOperation : Operation
	{
		private readonly string cubeName;
		private readonly uint rangeIndex;
		private readonly uint dimensionIndex;
		private Variant memberNames;

		public OlapFactSecurityRangeMembersOperation(string cubeName, uint rangeIndex, uint dimensionIndex)  : base(OperationCode.OLAP_FACTSECURITYRANGEMEMBERS)
		{
			this.cubeName		= cubeName;
			this.rangeIndex		= rangeIndex;
			this.dimensionIndex	= dimensionIndex;
		}
	

		/// <summary>
		/// Writes cube name, range index and dimension index, in that order.
		/// </summary>
		protected override void Output(Writer writer)
		{
			writer.Write(cubeName);
			writer.Write(rangeIndex);
			writer.Write(dimensionIndex);
		}

		protected override void Input(Reader reader)
		{
			memberNames = reader.ReadVariant();
		}

		public Variant MemberNames
		{
			get
			{
				return memberNames;
			}
		}
	}
}
