/*
 * Monitor request to drop every session, sent with a delay value as its only payload. The Server
 * overload forwards the server's host and port.
 */
using selroTo.Api;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    class DisconnectAllSessionsOperation : MonitorOperation
    {
        private readonly int delay;

        public DisconnectAllSessionsOperation(Api.Server server, int delay)
            : this(server.Host, server.Port, delay)
        {
        }

        public DisconnectAllSessionsOperation(string hostName, int portNumber, int delay)
            : base(OperationCode.DO_DISCONNECT_ALL_SESSIONS, hostName, portNumber)
        {
            this.delay = delay;
        }

        protected override void Output(Writer writer)
        {
            // The delay goes out as a signed int with no range check, so a negative value is sent
            // unchanged.
            writer.Write(delay);
        }
    }
}
