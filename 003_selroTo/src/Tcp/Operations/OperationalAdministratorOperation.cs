/*
 * Sends a request with no payload and stores the server's single boolean answer as Result, which
 * is false until a reply has been read.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    public class OperationalAdministratorOperation : Operation
    {
        private bool result;

        public OperationalAdministratorOperation()
            : base(OperationCode.DO_OPERATIONAL_ADMINISTRATOR)
        {
        }

        protected override void Output(Writer writer)
        {
        }

        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
        }

        public bool Result
        {
            get { return result; }
        }
    }
}
