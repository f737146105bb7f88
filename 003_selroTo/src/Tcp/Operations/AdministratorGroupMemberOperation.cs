/*
 * Sends a user id to the server and keeps the single boolean in the reply as Result.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    public class AdministratorGroupMemberOperation : Operation
    {
        private readonly uint userId;

        /// <summary>
        /// Stays false until Input runs, so reading Result before a reply has been read gives
        /// false.
        /// </summary>
        private bool result;

        public AdministratorGroupMemberOperation(uint userId)
            : base(OperationCode.DO_ADMINISTRATOR_GROUP_MEMBER)
        {
            this.userId = userId;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(userId);
        }

        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
        }

        public bool Result
        {
            get { return result; }
        }
    }
}
