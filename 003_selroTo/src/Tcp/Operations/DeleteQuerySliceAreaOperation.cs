/*
 * Requests deletion of the query slice area using only the operation code, then reads back a
 * single boolean exposed as Result.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class DeleteQuerySliceAreaOperation : Operation
    {
        #region Fields
        #endregion
        #region Return values
        private bool result;
        #endregion
        #region Constructor
        public DeleteQuerySliceAreaOperation()
            : base(OperationCode.DO_DELETEQUERYSLICEAREA)
        {
        }
		#endregion
		#region Running				
		/// <summary>
		/// There is no payload; the request is identified by its operation code alone.
		/// </summary>
		protected override void Output(Writer writer)
		{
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
