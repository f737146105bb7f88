/*
 * Reads values for a batch of points. Output writes the whole jagged points array in one call. The
 * reply is a success flag followed by a Value array and then a FactPoint array.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class GetValueListOperation : Operation
    {
        #region Fields
        private readonly uint[][] points;
        #endregion
        #region Return values
        private bool result;
        private Value[] values = new Value[0];
        private FactPoint[] factPoints = new FactPoint[0];
        #endregion
        #region Constructor
        public GetValueListOperation(uint[][] points) : base(OperationCode.DO_GETVALUELIST)
        {
            this.points = points;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(points);
        }
        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            if (result)
            {
                // Values and fact points are read back to back, in this order, only when the flag
                // is true. On failure both properties return their empty initial arrays.
                values = reader.ReadValueArray();
                factPoints = reader.ReadFactPointArray();
            }
        }
        #endregion
        #region Properties
        public bool Result
        {
            get { return result; }
        }
        public Value[] Values
        {
            get { return values; }
        }
        public FactPoint[] FactPoints
        {
            get { return factPoints; }
        }
        #endregion
    }
}
