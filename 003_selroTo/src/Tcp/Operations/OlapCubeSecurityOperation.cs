/*
 * Queries the access a principal has on a named cube. The cube name is written before the
 * principal name, and the whole reply is read as one Variant exposed as Access.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
	public class OlapCubeSecurityOperation : Operation
	{
		private readonly string cubeName;
		private readonly string principalName;
		private Variant access;

		public OlapCubeSecurityOperation(string cubeName, string principalName) : base(OperationCode.OLAP_CUBESECURITY)
		{
			this.cubeName = cubeName;
			this.principalName = principalName;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(cubeName);
			writer.Write(principalName);
		}

		protected override void Input(Reader reader)
		{
			access = reader.ReadVariant();
		}

		public Variant Access
		{
			get
			{
				return access;
			}
		}
	}
}
