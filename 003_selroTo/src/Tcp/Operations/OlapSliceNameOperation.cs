/*
 * Looks up the name of a slice of a cube by index. It writes the cube name, then the slice index,
 * and keeps the reply as one Variant in SliceName.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
	public class OlapSliceNameOperation : Operation
	{
		private readonly string cubeName;
		private readonly uint sliceIndex;
		private Variant sliceName;

		public OlapSliceNameOperation(string cubeName,uint sliceIndex) : base(OperationCode.OLAP_SLICENAME)
		{
			this.cubeName = cubeName;
			this.sliceIndex = sliceIndex;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(cubeName);
			writer.Write(sliceIndex);
		}

		protected override void Input(Reader reader)
		{
			sliceName = reader.ReadVariant();
		}

		public Variant SliceName
		{
			get
			{
				return sliceName;
			}
		}
	}
}
