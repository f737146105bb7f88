/*
 * Asks how many root members a dimension has. It sends the dimension name and reads a single
 * unsigned 32-bit count, which stays 0 until Input runs.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapRootCountOperation : Operation
	{
		private readonly string dimensionName;
		private uint rootCount = 0;
		public OlapRootCountOperation(string dimensionName) : base(OperationCode.OLAP_ROOTCNT)
		{
			this.dimensionName = dimensionName;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(dimensionName);
		}

		protected override void Input(Reader reader)
		{
			rootCount = reader.ReadUInt32();
		}

		public uint RootCount
		{
			get
			{
				return rootCount;
			}
		}
	}
}
