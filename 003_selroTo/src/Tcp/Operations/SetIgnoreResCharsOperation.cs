/*
 * Sends one boolean that turns the ignoring of reserved characters on or off. It reads back one
 * boolean, exposed as Result.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class SetIgnoreResCharsOperation : Operation
	{
		private readonly bool ignoreReservedCharacters;
		private bool result;

		public SetIgnoreResCharsOperation(bool ignoreReservedCharacters) : base(OperationCode.DO_SETIGNORERESCHAR)
		{
			this.ignoreReservedCharacters = ignoreReservedCharacters;
		}
	

		protected override void Output(Writer writer)
		{
			writer.Write(ignoreReservedCharacters);
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadBoolean();
		}

		public bool Result
		{
			get
			{
				return result;
			}
		}
	}
}
