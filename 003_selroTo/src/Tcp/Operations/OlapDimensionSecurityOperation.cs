/*
 * Uses the same request shape as the cube security query, but for a dimension: dimension name,
 * then principal name. The reply is kept as a single Variant in Access.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
	public class OlapDimensionSecurityOperation : Operation
	{
		private readonly string dimensionName;
		private readonly string principalName;
		private Variant access;

		public OlapDimensionSecurityOperation(string dimensionName, string principalName) : base(OperationCode.OLAP_DIMENSIONSECURITY)
		{
			this.dimensionName = dimensionName;
			this.principalName = principalName;
		}
	
		/// <summary>
		/// Argument order matters here: the dimension name goes first.
		/// </summary>
		protected override void Output(Writer writer)
		{
			writer.Write(dimensionName);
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
