/*
 * Requests a table from a cube by name. It sends the cube name, an array of dimension field names
 * and an AxisType array. It then reads a success flag followed by a Value array and a FactPoint
 * array. The reply layout matches the value-list call.
 */
using selroTo.Tcp.DTO;
using selroTo.Api;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    public class OlapTableOperation : Operation
    {
        #region Fields
        private readonly string cubeName;
        private readonly string[] dimensionFields;
        /// <summary>
        /// Sent as a separate array after the field names; nothing here checks that its length
        /// matches dimensionFields.
        /// </summary>
        private readonly AxisType[] fieldPositions;
        #endregion
        #region Return values
        private bool result;
        private Value[] values = new Value[0];
        private FactPoint[] factPoints = new FactPoint[0];
        #endregion
        #region Constructor
        public OlapTableOperation(string cubeName, string[] dimensionFields, AxisType[] fieldPositions)
            : base(OperationCode.DO_OLAPTABLE)
        {
            this.cubeName = cubeName;
            this.dimensionFields = dimensionFields;
            this.fieldPositions = fieldPositions;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(cubeName);
            writer.Write(dimensionFields);
            writer.Write(fieldPositions);
        }
        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            if (result)
            {
                // Read only on success, and in this order; otherwise both properties return empty
                // arrays.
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
