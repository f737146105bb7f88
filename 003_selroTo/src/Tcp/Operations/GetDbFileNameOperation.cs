/*
 * Looks up a database's file name from the database's name. The name is the only request field.
 * The reply is a boolean, followed by the file name only when that boolean is true.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class GetDbFileNameOperation : ServerOperation
    {
        #region Fields
        private readonly string DatabaseName;
        #endregion
        #region Return values
        private bool result;
        /// <summary>
        /// FileName returns this empty string after a failed reply, because no name is read in that
        /// case.
        /// </summary>
        private string fileName = string.Empty;
        #endregion
        #region Constructor
        public GetDbFileNameOperation(string DatabaseName) : base(OperationCode.DO_GETDBFILENAME)
        {
            this.DatabaseName = DatabaseName;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(DatabaseName);
        }
        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            if (result)
            {
                fileName = reader.ReadString();
            }
        }
        #endregion
        #region Properties
        public bool Result
        {
            get { return result; }
        }
        public string FileName
        {
            get { return fileName; }
        }
        #endregion
    }
}
