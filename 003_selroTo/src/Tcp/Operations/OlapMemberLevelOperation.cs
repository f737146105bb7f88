/*
 * Asks for the level of a member in a dimension, given the dimension and member names. The reply
 * is a single unsigned 32-bit value.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapMemberLevelOperation : Operation
	{
		private readonly string dimensionName;
		private readonly string memberName;
		/// <summary>
		/// Stays zero until Input runs, so a level of 0 read before then means nothing was
		/// received.
		/// </summary>
		private uint memberLevel = 0;

		public OlapMemberLevelOperation(string dimensionName,string memberName) : base(OperationCode.OLAP_MEMBERLEVEL)
		{
			this.dimensionName = dimensionName;
			this.memberName = memberName;
		}
		
		protected override void Output(Writer writer)
		{
			writer.Write(dimensionName);
			writer.Write(memberName);
		}

		protected override void Input(Reader reader)
		{
			memberLevel = reader.ReadUInt32();
		}

		public uint MemberLevel
		{
			get
			{
				return memberLevel;
			}
		}
	}
}
