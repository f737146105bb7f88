/*
 * Writes one fact value into a named cube at a point given by member names. The two constructors
 * fill the same string array: one takes the names directly, and the other copies each element's
 * Name from a Coordinate. The reply is a success flag followed, on success, by a Variant exposed
 * as Result2.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;
using selroTo.Api;

namespace selroTo.Tcp.Operations
{
    public class OlapWriteOperation : Operation
    {
        #region Fields
        private readonly string cubeName;
        private readonly Variant factValue;
        private readonly string[] factPoint;
        #endregion
        #region Return values
        private bool result;
        private Variant result2 = new Variant();
        #endregion
        #region Constructor
        public OlapWriteOperation(string cubeName, Variant factValue, string[] factPoint) : base(OperationCode.DO_OLAPWRITE)
        {
            this.cubeName = cubeName;
            this.factValue = factValue;
            this.factPoint = factPoint;
        }

        public OlapWriteOperation(string cubeName, Variant factValue, Coordinate factPoint): base(OperationCode.DO_OLAPWRITE)
        {
            this.cubeName = cubeName;
            this.factValue = factValue;
            // Names are copied in index order, so the array matches the Coordinate element by
            // element. Later changes to the Coordinate do not affect the request.
            this.factPoint = new string[factPoint.Count]; ;
            for (int i = 0; i < factPoint.Count; i++)
            {
                this.factPoint[i] = factPoint[i].Name;
            }
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(cubeName);
            writer.Write(factValue);
            // A 0 and then the last index of factPoint precede the names. Three names send 0, 2
            // and then the names; an empty array sends 0 and -1.
            writer.Write(0);
            writer.Write(factPoint.Length - 1);
            foreach (string s in factPoint)
            {
                writer.Write(s);
            }
        }
        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            if (result)
            {
                result2 = reader.ReadVariant();
            }
        }
        #endregion
        #region Properties
        public bool Result
        {
            get { return result; }
        }
        public Variant Result2
        {
            get { return result2; }
        }
        #endregion
    }
}
