/*
 * Asks how many fact-security rules a named cube has. The request is only the cube name, and the
 * reply is kept as an uninterpreted Variant.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
	public class OlapFactSecurityRuleCountOperation : Operation
	{
		private readonly string cubeName;
		private Variant ruleCount;

		public OlapFactSecurityRuleCountOperation(string cubeName) : base(OperationCode.OLAP_FACTSECURITYRULECOUNT)
		{
			this.cubeName = cubeName;
		}
	

		protected override void Output(Writer writer)
		{
			writer.Write(cubeName);
		}

		protected override void Input(Reader reader)
		{
			ruleCount = reader.ReadVariant();
		}

		public Variant RuleCount
		{
			get
			{
				return ruleCount;
			}
		}
	}
}
