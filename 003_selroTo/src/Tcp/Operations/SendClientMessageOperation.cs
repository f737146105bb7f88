using selroTo.Api;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Sends a text message to the client of one user session.
    /// </summary>
    class SendClientMessageOperation : MonitorOperation
    {
        private readonly GarroRen.Impl.UserSession userSession;
        private readonly string message;

        public SendClientMessageOperation(Api.Server server, UserSession userSession, string message)
            : base(OperationCode.DO_SEND_CLIENT_MESSAGE, server.Host, server.Port)
        {
            this.userSession = (GarroRen.Impl.UserSession)(object)userSession;
            this.message = message;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(userSession);
            writer.Write(message);
        }
    }
}
