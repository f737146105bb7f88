/*
 * Acts on one member of a dimension. It sends the dimension id, the member index and the expand
 * flag, in that order, and reads back a single 32-bit count exposed as ColumnRowCount.
 */
using System;
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class QuerySliceExpandOperation : Operation
    {
        #region Fields
        private readonly UInt32 dimensionId;
        private readonly UInt32 memberIndex;
        /// <summary>
        /// Both values of this flag use the same operation code.
        /// </summary>
        private readonly bool expand;
        #endregion
        #region Return values
        private UInt32 columnRowCount;
        #endregion
        #region Constructor
        public QuerySliceExpandOperation(UInt32 dimensionId, UInt32 memberIndex, bool expand)
            : base(OperationCode.DO_QUERYSLICEEXPAND)
        {
            this.dimensionId = dimensionId;
            this.memberIndex = memberIndex;
            this.expand = expand;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(dimensionId);
            writer.Write(memberIndex);
            writer.Write(expand);
        }
        protected override void Input(Reader reader)
        {
            // No success flag precedes the count; the reply is this value alone.
            columnRowCount = reader.ReadUInt32();
        }
        #endregion
        #region Properties
        public UInt32 ColumnRowCount
        {
            get { return columnRowCount; }
        }
        #endregion
    }
}
