/*
 * Submits a user name and a password, in that order, and reads back a single unsigned 32-bit user
 * id. No success flag is read, so the id alone is the answer.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class ValidateUserOperation : Operation
	{
		private readonly string userName;
		private readonly string password;
		private uint userId;
		public ValidateUserOperation(string userName, string password) : base(OperationCode.DO_VALIDATEUSER)
		{
			this.userName = userName;
			this.password = password;
		}
	

		protected override void Output(Writer writer)
		{
			writer.Write(userName);
			writer.Write(password);
		}

		protected override void Input(Reader reader)
		{
			userId = reader.ReadUInt32();
		}

		public uint UserId
		{
			get
			{
				return userId;
			}
		}
	}
}
