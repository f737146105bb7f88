/*
 * Asks what access a principal has at a given point of a cube's facts. The point is passed as a
 * Variant after the cube and principal names, and the reply is read as one Variant.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
	public class OlapFactSecurityPrivilegesOperation : Operation
	{
		private readonly string cubeName;
		private readonly string principalName;
		private readonly Variant point;
		private Variant access;

		public OlapFactSecurityPrivilegesOperation(string cubeName, string principalName,Variant point) : base(OperationCode.OLAP_FACTSECURITYPRIV)
		{
			this.cubeName = cubeName;
			this.principalName = principalName;
			this.point = point;
		}
	

		protected override void Output(Writer writer)
		{
			writer.Write(cubeName);
			writer.Write(principalName);
			writer.Write(point);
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
