/*
 * Asks how many dimensions a named cube has. The request is the cube name and the reply is a
 * single unsigned 32-bit count. There is no separate success flag, so the count is the whole
 * answer.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapCubeDimCountOperation : Operation
	{
		private readonly string cubeName;
		private uint cubeDimensionCount;

		public OlapCubeDimCountOperation(string cubeName) : base(OperationCode.OLAP_CUBEDIMCNT)
		{
			this.cubeName = cubeName;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(cubeName);
		}

		protected override void Input(Reader reader)
		{
			cubeDimensionCount = reader.ReadUInt32();
		}

		public uint CubeDimensionCount
		{
			get
			{
				return cubeDimensionCount;
			}
		}
	}
}
