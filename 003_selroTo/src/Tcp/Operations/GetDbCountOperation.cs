/*
 * As a ServerOperation with an empty request, asks the server how many databases it has and
 * exposes the unsigned 32-bit reply as Count.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class GetDbCountOperation : ServerOperation
    {
        #region Fields
        #endregion
        #region Return values
        private uint count;
        #endregion
        #region Constructor
        public GetDbCountOperation() : base(OperationCode.DO_GETDBCOUNT)
        {
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
        }
        protected override void Input(Reader reader)
        {
            // Count stays 0 until this read runs.
            count = reader.ReadUInt32();
        }
        #endregion
        #region Properties
        public uint Count
        {
            get { return count; }
        }
        #endregion
    }
}
