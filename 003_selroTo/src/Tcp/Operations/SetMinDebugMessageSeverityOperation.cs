/*
 * Sends a MessageSeverity value to the server over a monitor connection. The Server overload
 * forwards the server's host and port and adds nothing else.
 */
using selroTo.Api;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    class SetMinDebugMessageSeverityOperation : MonitorOperation
    {
        private readonly MessageSeverity debugMessageSeverity;

        public SetMinDebugMessageSeverityOperation(Api.Server server, MessageSeverity debugMessageSeverity)
            : this(server.Host, server.Port, debugMessageSeverity)
        {
        }

        public SetMinDebugMessageSeverityOperation(string hostName, int portNumber, MessageSeverity debugMessageSeverity)
            : base(OperationCode.DO_LOGGING_SET_MIN_DEBUG_MESSAGE_SEVERITY, hostName, portNumber)
        {
            this.debugMessageSeverity = debugMessageSeverity;
        }

        protected override void Output(Writer writer)
        {
            // The enum is cast to int, so its numeric value is what goes on the wire; renumbering
            // the MessageSeverity members would change what the server receives.
            writer.Write((int)debugMessageSeverity);
        }
    }
}
