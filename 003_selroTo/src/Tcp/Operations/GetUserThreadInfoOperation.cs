/*
 * Retrieves host and thread id pairs through a monitor connection. When Success is set, Input
 * reads a count followed by that many pairs, each a host string and an int thread id.
 */
using selroTo.Api;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    class GetUserThreadInfoOperation : MonitorOperation
    {
        /// <summary>
        /// Null until a successful reply, unlike the empty defaults used in the other operations,
        /// so callers need to check Success first.
        /// </summary>
        private ProxyObjects.UserThreadInfosArray userThreadInfos;

        public GetUserThreadInfoOperation(Api.Server server)
            : this(server.Host, server.Port)
        {
        }

        public GetUserThreadInfoOperation(string hostName, int portNumber)
            : base(OperationCode.DO_GET_USER_THREAD_INFO, hostName, portNumber)
        {
        }

        public UserThreadInfosArray UserThreadInfos
        {
            get { return userThreadInfos; }
        }

        protected override void Output(Writer writer)
        {
        }

        protected override void Input(Reader reader)
        {
            base.Input(reader);

            if (Success)
            {
                // A count of zero or less yields an empty array, because the loop does not run.
                int size = reader.ReadInt32();
            
                userThreadInfos = new ProxyObjects.UserThreadInfosArray();
                for (int i = 0; i < size; i++)
                {
                    string host = reader.ReadString();
                    int threadId = reader.ReadInt32();
                    userThreadInfos.Add(new ProxyObjects.UserThreadInfo(host, threadId));
                }
            }
        }
    }
}
