/*
 * Queries the user-blocking state with no payload. IsBlockUsers simply returns the inherited
 * Success flag as the answer.
 */
using selroTo.Api;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    class IsBlockUsersOperation : MonitorOperation
    {
        public IsBlockUsersOperation(Api.Server server)
            : this(server.Host, server.Port)
        {
        }

        public IsBlockUsersOperation(string hostName, int portNumber)
            : base(OperationCode.DO_IS_BLOCK_USERS, hostName, portNumber)
        {
        }

        public bool IsBlockUsers
        {
            get { return Success; }
        }
    }
}
