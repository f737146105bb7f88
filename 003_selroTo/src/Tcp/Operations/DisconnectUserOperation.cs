/*
 * Through a ServerOperation, asks the server to disconnect the user named in the constructor. The
 * name is the only request field, and a boolean reply becomes Result.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class DisconnectUserOperation : ServerOperation
    {
        #region Fields
        private readonly string userName;
        #endregion
        #region Return values
        private bool result;
        #endregion
        #region Constructor
        public DisconnectUserOperation(string userName)
            : base(OperationCode.DO_DISCONNECTUSER)
        {
            // Stored as given; a null name is passed to the writer without any check here.
            this.userName = userName;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(userName);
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
