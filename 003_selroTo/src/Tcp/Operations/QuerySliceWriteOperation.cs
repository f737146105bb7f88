/*
 * Writes a Value at a DispPoint. The point is sent before the value, and the server answers with
 * one boolean exposed as Result.
 */
using selroTo.Api;
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class QuerySliceWriteOperation : Operation
    {
        #region Fields
        private readonly DispPoint dispPoint;
        private readonly Value val;
        #endregion
        #region Return values
        private bool result;
        #endregion
        #region Constructor
        public QuerySliceWriteOperation(DispPoint dispPoint, Value val) : base(OperationCode.DO_QUERYSLICEWRITE)
        {
            this.dispPoint = dispPoint;
            this.val = val;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            // The point must go first; the Api Value passed to the constructor is written right
            // after it.
            writer.Write(dispPoint);
            writer.Write(val);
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
