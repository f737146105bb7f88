/*
 * Rebuilds a cube by id. It sends the id and two metadata flags, then reads an OperationResult
 * followed by counts of records that passed and failed.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class RebuildCubeOperation : Operation
    {
        #region Fields
        private readonly uint cubeId;
        /// <summary>
        /// The two flags are sent independently; nothing here stops both from being true.
        /// </summary>
        private readonly bool rebuildMetaData;
        private readonly bool addMetaData;
        #endregion
        #region Return values
        private OperationResult result;
        private uint recordPassCount;
        private uint recordFailCount;
        #endregion
        #region Constructor
        public RebuildCubeOperation(uint cubeId, bool rebuildMetaData, bool addMetaData)
            : base(OperationCode.DO_REBUILDCUBE)
        {
            this.cubeId = cubeId;
            this.rebuildMetaData = rebuildMetaData;
            this.addMetaData = addMetaData;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(cubeId);
            writer.Write(rebuildMetaData);
            writer.Write(addMetaData);
        }
        protected override void Input(Reader reader)
        {
            // All three parts are read unconditionally and in this order, so the counts are
            // present in every reply, failed or not. For example, a reply of 120 passed and 3
            // failed sets RecordPassCount to 120 and RecordFailCount to 3.
            result = reader.ReadOperationResult();
            recordPassCount = reader.ReadUInt32();
            recordFailCount = reader.ReadUInt32();
        }
        #endregion
        #region Properties
        public OperationResult Result
        {
            get { return result; }
        }
        public uint RecordPassCount
        {
            get { return recordPassCount; }
        }
        public uint RecordFailCount
        {
            get { return recordFailCount; }
        }
        #endregion
    }
}
