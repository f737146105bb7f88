/*
 * Asks the server to save the slices with the given ids to a file. It writes the id array and then
 * the file name, and reads a single boolean reply.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class SaveSlicesOperation : Operation
    {
        #region Fields
        private readonly uint[] sliceIds;
        private readonly string fileName;
        #endregion
        #region Return values
        private bool result;
        #endregion
        #region Constructor
        public SaveSlicesOperation(uint[] sliceIds, string fileName) : base(OperationCode.DO_SAVESLICES)
        {
            this.sliceIds = sliceIds;
            this.fileName = fileName;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            // Same request layout as the subset saver: id array first, file name second.
            writer.Write(sliceIds);
            writer.Write(fileName);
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
