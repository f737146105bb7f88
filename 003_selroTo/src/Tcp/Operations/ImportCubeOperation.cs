/*
 * Asks the server to import a cube from a file. Output writes the cube name, the file name and the
 * delete-file flag, in that order. The reply is read as an OperationResult rather than a plain
 * boolean.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class ImportCubeOperation : Operation
    {
        #region Fields
        private readonly string cubeName;
        private readonly string fileName;
        private readonly bool deleteFile;
        #endregion
        #region Return values
        private OperationResult result;
        #endregion
        #region Constructor
        public ImportCubeOperation(string cubeName, string fileName, bool deleteFile) : base(OperationCode.DO_IMPORTCUBE)
        {
            this.cubeName = cubeName;
            this.fileName = fileName;
            // Sent as given; this class never touches the file itself.
            this.deleteFile = deleteFile;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(cubeName);
            writer.Write(fileName);
            writer.Write(deleteFile);
        }
        protected override void Input(Reader reader)
        {
            // The whole reply is this one OperationResult.
            result = reader.ReadOperationResult();
        }
        #endregion
        #region Properties
        public OperationResult Result
        {
            get { return result; }
        }
        #endregion
    }
}
