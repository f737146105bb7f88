/*
 * Fetches the list of user sessions over a monitor connection. The request has no payload, and
 * Input reads the session array only when base.Input leaves Success set.
 */
using selroTo.Api;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    class GetUserSessionsOperation : MonitorOperation
    {
        public GetUserSessionsOperation(Api.Server server)
            : this(server.Host, server.Port)
        {
        }

        /// <summary>
        /// Initialised to an empty array, so UserSessions is not null after a failed reply. On
        /// success it is replaced by the array the reader returns.
        /// </summary>
        private GarroRen.Impl.UserSessionsArray userSessions = new GarroRen.Impl.UserSessionsArray();
        public GetUserSessionsOperation(string hostName, int portNumber)
            : base(OperationCode.DO_GET_USER_SESSIONS, hostName, portNumber)
        {
        }

        protected override void Output(Writer writer)
        {
        }

        protected override void Input(Reader reader)
        {
            base.Input(reader);

            if (Success)
                userSessions = reader.ReadUserSessionArray();
        }

        public GarroRen.Impl.UserSessionsArray UserSessions
        {
            get { return userSessions; }
        }
    }
}
