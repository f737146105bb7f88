/*
 * Asks the server to delete its query points with an empty request and exposes the single boolean
 * reply as Result.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class DeleteQueryPointsOperation : Operation
    {
        #region Fields
        #endregion
        #region Return values
        private bool result;
        #endregion
        #region Constructor
        public DeleteQueryPointsOperation()  : base(OperationCode.DO_DELETEQUERYPOINTS)
        {
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {        
        }
        /// <summary>
        /// Reads exactly one boolean. If the reply held more, later reads on the same reader would
        /// start misaligned.
        /// </summary>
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
