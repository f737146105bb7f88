/*
 * Fetches one alias name by index within a named alias group of a dimension. The reply is a
 * success boolean and, on success only, the name string.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapAliasOperation : Operation
	{
		private readonly string dimensionName;
		private readonly string aliasGroupName;
		private readonly uint aliasIndex;
		private bool result;
		/// <summary>
		/// Has no initializer, so AliasName is null when Result is false or when Input has not run.
		/// </summary>
		private string aliasName;

		public OlapAliasOperation(string dimensionName, string aliasGroupName, uint aliasIndex) : base(OperationCode.OLAP_ALIAS)
		{
			this.dimensionName = dimensionName;
			this.aliasGroupName = aliasGroupName;
			this.aliasIndex = aliasIndex;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(dimensionName);
			writer.Write(aliasGroupName);
			writer.Write(aliasIndex);
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadBoolean();
			if(result)
			{
				aliasName = reader.ReadString();
			}
		}

		public bool Result
		{
			get
			{
				return result;
			}
		}

		public string AliasName
		{
			get
			{
				return aliasName;
			}
		}
	}
}
