/*
 * Monitor request with no payload of its own, built either from a host and port or from a Server
 * whose Host and Port are forwarded.
 */
using selroTo.Api;

namespace selroTo.Tcp.Operations
{
    public class CancelAllCalculationsOperation : MonitorOperation
    {
        public CancelAllCalculationsOperation(Api.Server server)
            : this(server.Host, server.Port)
        {
        }

        public CancelAllCalculationsOperation(string hostName, int portNumber)
            : base(OperationCode.DO_CANCEL_ALL_CALCULATIONS, hostName, portNumber)
        {
        }
    }
}
