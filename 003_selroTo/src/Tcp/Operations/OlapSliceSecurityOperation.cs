/*
 * Queries the access a principal has on a named slice. The slice name is written first, then the
 * principal name, and the entire reply is read as one Variant exposed as Access.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
	public class OlapSliceSecurityOperation : Operation
	{
		private readonly string sliceName;
		private readonly string principalName;
		private Variant access;

		public OlapSliceSecurityOperation(string sliceName, string principalName) : base(OperationCode.OLAP_SLICESECURITY)
		{
			this.sliceName		= sliceName;
			this.principalName	= principalName;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(sliceName);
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
