/*
 * Requests a member count for one dimension inside one fact-security range of a cube. The target
 * is identified by cube name, range index and dimension index, and the reply is kept as a Variant.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
	public class OlapFactSecurityMemberCountOperation : Operation
	{
		private readonly string cubeName;
		private readonly uint rangeIndex;
		private readonly uint dimensionIndex;
		private Variant count;

		public OlapFactSecurityMemberCountOperation(string cubeName, uint rangeIndex, uint dimensionIndex) : base(OperationCode.OLAP_FACTSECURITYMEMCNT)
		{
			this.cubeName		= cubeName;
			this.rangeIndex		= rangeIndex;
			this.dimensionIndex	= dimensionIndex;
		}
	
		/// <summary>
		/// The indexes follow the cube name in range-then-dimension order.
		/// </summary>
		protected override void Output(Writer writer)
		{
			writer.Write(cubeName);
			writer.Write(rangeIndex);
			writer.Write(dimensionIndex);
		}

		protected override void Input(Reader reader)
		{
			count = reader.ReadVariant();
		}

		public Variant Count
		{
			get
			{
				return count;
			}
		}
	}
}
