/*
 * Asks how many parents a named member has in a named dimension. Output writes the dimension and
 * then the member, and Input reads a 32-bit unsigned count that ParentCount returns.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
namespace selroTo.Tcp.Operations
{
	/// <summary>
	/// Summary description for OlapParentCountOperation.
	/// </summary>
	public class OlapParentCountOperation : Operation
	{
		private readonly string		dimensionName;
		private readonly string		memberName;
		private uint				parentCount;

		public OlapParentCountOperation(string dimensionName, string memberName)
			: base(OperationCode.DO_OLAPPARENTCOUNT)
		{
			
			this.dimensionName = dimensionName;
			this.memberName = memberName;
		}

		protected override void Output(Writer writer)
		{
			
			// The dimension name comes first and the member name second. This order is the request
			// layout.
			writer.Write(this.dimensionName);
			writer.Write(this.memberName);
		}

		protected override void Input(Reader reader)
		{
			// The reply is only the unsigned count, which stays 0 until Input has run.
			parentCount = reader.ReadUInt32();
		}

		public uint ParentCount
		{
			get
			{
				return parentCount;
			}
		}
	}
}
