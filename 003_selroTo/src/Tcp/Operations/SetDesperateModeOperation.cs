/*
 * Sends the desperateMode boolean over a monitor connection. The Server overload forwards that
 * server's host and port, and Output sends this single boolean as the whole payload.
 */
using selroTo.Api;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    class SetDesperateModeOperation : MonitorOperation
    {
        private readonly bool desperateMode;

        public SetDesperateModeOperation(Api.Server server, bool desperateMode)
            : this(server.Host, server.Port, desperateMode)
        {
        }

        public SetDesperateModeOperation(string hostName, int portNumber, bool desperateMode)
            : base(OperationCode.DO_SET_DESPERATE_MODE, hostName, portNumber)
        {
            this.desperateMode = desperateMode;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(desperateMode);
        }
    }
}
