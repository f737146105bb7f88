/*
 * Asks the server to load slices from a file. Output sends the file name followed by the overwrite
 * flag and the delete-afterwards flag, and one boolean reply is exposed as Result.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class LoadSlicesOperation : Operation
    {
        #region Fields
        private readonly string fileName;
        private readonly bool overwriteExisting;
        private readonly bool deleteFileAfterwards;
        #endregion
        #region Return values
        private bool result;
        #endregion
        #region Constructor
        public LoadSlicesOperation(string fileName, bool overwriteExisting, bool deleteFileAfterwards)
            : base(OperationCode.DO_LOADSLICES)
        {
            this.fileName = fileName;
            this.overwriteExisting = overwriteExisting;
            this.deleteFileAfterwards = deleteFileAfterwards;
        }
        #endregion
        #region Running				
        /// <summary>
        /// The order is file name, overwrite flag, delete flag. The subset loader sends the same
        /// three fields in the same order.
        /// </summary>
        protected override void Output(Writer writer)
        {
            writer.Write(fileName);
            writer.Write(overwriteExisting);
            writer.Write(deleteFileAfterwards);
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
