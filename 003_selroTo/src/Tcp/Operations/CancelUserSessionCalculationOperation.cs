/*
 * Monitor request that targets one session. The Server overload forwards its Host and Port, and
 * Output writes the session's user id and then its session id, in that order.
 */
using selroTo.Api;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    public class CancelUserSessionCalculationOperation : MonitorOperation
    {
        /// <summary>
        /// Not checked at construction; it is first dereferenced in Output.
        /// </summary>
        private UserSession session;

        public CancelUserSessionCalculationOperation(Api.Server server, UserSession session)
            : this(server.Host, server.Port, session)
        {
        }

        public CancelUserSessionCalculationOperation(string hostName, int portNumber, UserSession session)
            : base(OperationCode.DO_CANCEL_USER_SESSION_CALCULATION, hostName, portNumber)
        {
            this.session = session;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(session.UserId);
            writer.Write(session.SessionId);
        }
    }
}
