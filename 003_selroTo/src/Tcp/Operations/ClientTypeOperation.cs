/*
 * Tells the server which ClientType this connection represents, sending that one value as the
 * request body, and reports the server's boolean acknowledgement through Result. It derives from
 * ServerOperation rather than Operation.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class ClientTypeOperation : ServerOperation
    {
        #region Fields
        private readonly ClientType clientType;
        #endregion
        #region Return values
        private bool result;
        #endregion
        #region Constructor
        public ClientTypeOperation(ClientType clientType)
            : base(OperationCode.DO_CLIENTTYPE)
        {
            this.clientType = clientType;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            // The whole request body is this one value.
            writer.Write(clientType);
        }
        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
        }
        #endregion
        #region Properties
        public bool Result
        {
            get { return result; }
        }
        #endregion
    }
}
