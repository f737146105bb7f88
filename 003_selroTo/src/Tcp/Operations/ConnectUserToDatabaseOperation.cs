/*
 * Sends a connect-user-to-database request with no payload and stores the server's boolean reply,
 * exposed as Result.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;
using selroTo.GarroRen;
using selroTo.GarroRen.Impl;

namespace selroTo.Tcp.Operations
{
    public class ConnectUserToDatabaseOperation : Operation
    {
        #region Fields
        #endregion
        #region Return values
        private bool result;
        #endregion
        #region Constructor
        public ConnectUserToDatabaseOperation() : base(OperationCode.DO_CONNECTUSERTODB)
        {
        }
		#endregion		
		#region Running				
        /// <summary>
        /// Nothing follows the operation code in the request.
        /// </summary>
        protected override void Output(Writer writer)
        {
        }
        protected override void Input(Reader reader)
        {
            // The reply is one boolean. A false reply leaves Result false, the same as before
            // Execute.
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
