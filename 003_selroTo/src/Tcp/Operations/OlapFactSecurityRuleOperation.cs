/*
 * Reads a cube's fact-security rule at an index. The request matches the rule-name query (cube
 * name, then index), but the reply Variant is exposed as Rule.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
	public class OlapFactSecurityRuleOperation : Operation
	{
		private readonly string cubeName;
		private readonly uint ruleIndex;
		private Variant rule;

		public OlapFactSecurityRuleOperation(string cubeName, uint ruleIndex) : base(OperationCode.OLAP_FACTSECURITYRULE)
		{
			this.cubeName = cubeName;
			this.ruleIndex = ruleIndex;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(cubeName);
			writer.Write(ruleIndex);
		}

		protected override void Input(Reader reader)
		{
			rule = reader.ReadVariant();
		}

		public Variant Rule
		{
			get
			{
				return rule;
			}
		}
	}
}
