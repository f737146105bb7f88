/*
 * Monitor request that disconnects one user session. The constructor casts the public UserSession
 * to GarroRen.Impl.UserSession, and Output writes that object through the Writer.
 */
using selroTo.Api;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    class DisconnectUserSessionOperation : MonitorOperation
    {
        private readonly GarroRen.Impl.UserSession userSession;

        public DisconnectUserSessionOperation(Api.Server server, UserSession userSession)
            : this(server.Host, server.Port, userSession)
        {
        }

        public DisconnectUserSessionOperation(string hostName, int portNumber, UserSession userSession)
            : base(OperationCode.DO_DISCONNECT_USER_SESSION, hostName, portNumber)
        {
            // The cast through object throws InvalidCastException at construction if the session
            // passed in is of another type.
            this.userSession = (GarroRen.Impl.UserSession)(object)userSession;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(userSession);
        }
    }
}
