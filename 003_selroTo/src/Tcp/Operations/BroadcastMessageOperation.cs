/*
 * Sends a text message through a monitor connection to a given host and port. The Server overload
 * only forwards that server's Host and Port, and Output writes just the message.
 */
using selroTo.Api;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    public class BroadcastMessageOperation : MonitorOperation
    {
        private readonly string message;

        public BroadcastMessageOperation(Api.Server server, string message)
            : this(server.Host, server.Port, message)
        {
        }

        public BroadcastMessageOperation(string hostName, int portNumber, string message)
            : base(OperationCode.DO_BROADCAST_MESSAGE, hostName, portNumber)
        {
            this.message = message;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(message);
        }
    }
}
