/*
 * Resolves a root of a dimension by index. It sends the dimension name and the index, then reads a
 * success boolean and, only when that is true, the root's name.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapRootOperation : Operation
	{
		private readonly string dimensionName;
		private readonly uint rootIndex;
		private bool result;
		/// <summary>
		/// The empty default means RootName is an empty string, not null, when the lookup fails.
		/// </summary>
		private string rootName = string.Empty;

		public OlapRootOperation(string dimensionName, uint rootIndex) : base(OperationCode.OLAP_ROOT)
		{
			this.dimensionName = dimensionName;
			this.rootIndex = rootIndex;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(dimensionName);
			writer.Write(rootIndex);
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadBoolean();
			if(result)
			{
				rootName = reader.ReadString();
			}
		}

		public bool Result
		{
			get
			{
				return result;
			}
		}

		public string RootName
		{
			get
			{
				return rootName;
			}
		}
	}
}
