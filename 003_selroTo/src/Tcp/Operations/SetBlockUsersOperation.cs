/*
 * Turns user blocking on or off through a monitor connection by writing one boolean.
 */
using selroTo.Api;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    class SetBlockUsersOperation : MonitorOperation
    {
        private readonly bool blockUsers;
        private bool previousBlockUsers;

        public SetBlockUsersOperation(Api.Server server, bool blockUsers)
            : this(server.Host, server.Port, blockUsers)
        {
        }

        public SetBlockUsersOperation(string hostName, int portNumber, bool blockUsers)
            : base(OperationCode.DO_SET_BLOCK_USERS, hostName, portNumber)
        {
            this.blockUsers = blockUsers;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(blockUsers);
        }
        
        protected override void Input(Reader reader)
        {
            base.Input(reader);

            // After base.Input, success holds the server's reply flag, which is kept in
            // previousBlockUsers. Success is then forced to true, so the caller sees success
            // whatever that flag was.
            previousBlockUsers = success;
            success = true;
        }
    }
}
