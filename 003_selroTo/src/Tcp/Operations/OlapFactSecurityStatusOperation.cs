/*
 * Gets the status stored at a security index of a named cube. It writes the cube name and then the
 * index, and reads the reply as one Variant returned by Status.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
	public class OlapFactSecurityStatusOperation : Operation
	{
		private readonly string cubeName;
		private readonly uint securityIndex;
		private Variant status;

		public OlapFactSecurityStatusOperation(string cubeName, uint securityIndex) : base(OperationCode.OLAP_FACTSECURITYSTATUS)
		{
			this.cubeName		= cubeName;
			this.securityIndex	= securityIndex;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(cubeName);
			writer.Write(securityIndex);
		}

		protected override void Input(Reader reader)
		{
			status = reader.ReadVariant();
		}

		public Variant Status
		{
			get
			{
				return status;
			}
		}
	}
}
