/*
 * Asks a monitor connection for the number of sessions. Output adds no payload, and Input reads
 * the count only after base.Input has left Success set.
 */
using selroTo.Api;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    class GetSessionCountOperation : MonitorOperation
    {
        /// <summary>
        /// Stays 0 when Success is false, so a zero count can also come from a failed reply.
        /// </summary>
        private int sessionCount;

        public GetSessionCountOperation(Api.Server server)
            : this(server.Host, server.Port)
        {
        }

        public GetSessionCountOperation(string hostName, int portNumber)
            : base(OperationCode.DO_GET_SESSION_COUNT, hostName, portNumber)
        {
        }

        public int SessionCount
        {
            get { return sessionCount; }
        }

        protected override void Output(Writer writer)
        {
        }

        protected override void Input(Reader reader)
        {
            base.Input(reader);

            if (Success)
                sessionCount = reader.ReadInt32();
        }
    }
}
