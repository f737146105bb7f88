/*
 * Looks up the name of a cube's fact-security rule by index. The cube name comes before the index
 * in the request, and the answer is one Variant held in RuleName.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
	public class OlapFactSecurityRuleNameOperation : Operation
	{
		private readonly string cubeName;
		private readonly uint ruleIndex;
		private Variant ruleName;

		public OlapFactSecurityRuleNameOperation(string cubeName, uint ruleIndex) : base(OperationCode.OLAP_FACTSECURITYRULENAME)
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
			ruleName = reader.ReadVariant();
		}

		public Variant RuleName
		{
			get
			{
				return ruleName;
			}
		}
	}
}
