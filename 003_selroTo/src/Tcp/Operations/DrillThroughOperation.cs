/*
 * Requests drill-through data for a selected range of a cube. Output sends the cube's internal id,
 * the range and the relational flag, in that order. Input reads a success flag and, only when it
 * is true, a DrillThroughInfo decoded against the same cube. A DrillThroughInfo is created in the
 * constructor, so DrillThroughResult returns an object even when the server reports failure.
 */
using selroTo.GarroRen;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;
using selroTo.Api;

namespace selroTo.Tcp.Operations
{
    public class DrillThroughOperation : Operation
    {
        #region Fields
        private readonly selroTo.Api.Cube cube;
        private readonly DispSelectedRange selectedRange;
        private readonly bool relational;
        #endregion
        #region Return values
        private bool result;
        private DrillThroughInfo drillThroughResult;
        #endregion
        #region Constructor
        public DrillThroughOperation(selroTo.Api.Cube cube, DispSelectedRange selectedRange, bool relational)
            : base(OperationCode.DO_DRILLTHROUGH)
        {
            this.cube = cube;
            this.selectedRange = selectedRange;
            this.relational = relational;

            drillThroughResult = new DrillThroughInfo(cube);
        }
        #endregion		
        #region Running				
        protected override void Output(Writer writer)
        {
            // The cast through object lets the Api cube be treated as an InternalObject, and only
            // its InternalId goes on the wire. If the cube is not an InternalObject, this throws
            // InvalidCastException before anything is written.
            writer.Write(((InternalObject)(object)cube).InternalId);
            writer.Write(selectedRange);
            writer.Write(relational);
        }
        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            if (result)
            {
                drillThroughResult = reader.ReadDrillThroughInfo(cube);
            }
        }
        #endregion
        #region Properties
        public bool Result
        {
            get { return result; }
        }
        public DrillThroughInfo DrillThroughResult 
        {
            get { return drillThroughResult; }
        }
        #endregion
    }
}
