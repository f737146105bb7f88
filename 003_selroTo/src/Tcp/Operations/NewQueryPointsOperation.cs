/*
 * Creates query points for one cube over a set of dimension ids and reads back an OperationResult.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class NewQueryPointsOperation : Operation
    {
        #region Fields
        private readonly uint cubeId;
        private readonly uint[] dimensionIds;
        #endregion
        #region Return values
        private OperationResult result;
        #endregion
        #region Constructor
        public NewQueryPointsOperation(uint cubeId, uint[] dimensionIds) : base(OperationCode.DO_NEWQUERYPOINTS)
        {
            this.cubeId = cubeId;
            // The array is kept by reference, so any changes the caller makes before Execute are
            // what gets sent.
            this.dimensionIds = dimensionIds;
        }
		#endregion
		#region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(cubeId);
            writer.Write(dimensionIds);
            // A constant false is appended after the dimension ids; this class offers no way to
            // send true.
            writer.Write(false);
        }
        protected override void Input(Reader reader)
        {
            result = reader.ReadOperationResult();
        }
		#endregion
		#region Properties
        public OperationResult Result
        {
            get { return result; }
        }
		#endregion
    }
}
