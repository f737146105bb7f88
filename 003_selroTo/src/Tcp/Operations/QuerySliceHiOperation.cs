/*
 * Sends an empty request under the query-slice-hi code and stores the single DispPoint reply,
 * exposed as High.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class QuerySliceHiOperation : Operation
    {
        #region Fields
        #endregion
        #region Return values
        private DispPoint high;
        #endregion
        #region Constructor
        public QuerySliceHiOperation() : base(OperationCode.DO_QUERYSLICEHI)
        {
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
        }
        protected override void Input(Reader reader)
        {
            // There is no success flag; High keeps its default value until Input runs.
            high = reader.ReadDispPoint();
        }
        #endregion
        #region Properties
        public DispPoint High
        {
            get { return high; }
        }
        #endregion
    }
}
