/*
 * Asks the server for its database names. The request has no body, and the reply is a 16-bit flag
 * followed by a string array only when the flag is nonzero.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class GetDbNameListOperation : ServerOperation
	{
		private bool result;
		/// <summary>
		/// Starts as an empty array, so DatabaseNames is empty, not null, when the flag reads zero.
		/// </summary>
		string[] databaseNames = new string[0];
		public GetDbNameListOperation(): base(OperationCode.DO_GETDBNAMELIST)
		{
		}

		protected override void Output(Writer writer)
		{
		}

		protected override void Input(Reader reader)
		{
			ushort tmp = reader.ReadUInt16();
			result = !(tmp==0);
			if(result )
			{
				databaseNames = reader.ReadStringArray();
			}
		}

		public bool Result
		{
			get
			{
				return result;
			}
		}
		public string[] DatabaseNames
		{
			get
			{
				return databaseNames;
			}
		}
		
	}
}
