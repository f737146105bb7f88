/*
 * Asks the server to load subsets from a named file. The request layout matches the slice loader
 * (file name, overwrite flag, delete-after flag), and the reply is one boolean.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class LoadSubsetsOperation : Operation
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
        /// <summary>
        /// All three arguments are stored unchecked; a null file name is handed to the writer as
        /// is.
        /// </summary>
        public LoadSubsetsOperation(string fileName, bool overwriteExisting, bool deleteFileAfterwards)
            : base(OperationCode.DO_LOADSUBSETS)
        {
            this.fileName = fileName;
            this.overwriteExisting = overwriteExisting;
            this.deleteFileAfterwards = deleteFileAfterwards;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(fileName);
            writer.Write(overwriteExisting);
            writer.Write(deleteFileAfterwards);
        }
        protected override void Input(Reader reader)
        {
            // Only one boolean comes back; there is no count of loaded subsets.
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
