/*
 * Sends a principal name and keeps the server's whole answer as a raw Variant, which the caller
 * must interpret. No success flag comes before it.
 */
using selroTo.Tcp.DTO;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapCanAddDimensionsAndCubesOperation : Operation
	{
		private readonly string principalName;
		private Variant result;

		public OlapCanAddDimensionsAndCubesOperation(string principalName) : base(OperationCode.OLAP_CANADDDIMENSIONSANDCUBES)
		{
			this.principalName = principalName;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(principalName);
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadVariant();
		}

		public Variant Result
		{
			get
			{
				return result;
			}
		}
	}
}
