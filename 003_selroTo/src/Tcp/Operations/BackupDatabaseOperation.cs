/*
 * Asks the server for a database backup. The request carries only the operation code, because
 * Output writes nothing.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class BackupDatabaseOperation : Operation
    {
        #region Fields
        #endregion
        #region Return values
        #endregion
        #region Constructor
        public BackupDatabaseOperation() : base(OperationCode.DO_BACKUPDB)
        {
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
        }
        protected override void Input(Reader reader)
        {
            // There is no Result property here, so callers read the outcome through the inherited
            // success field.
            success = reader.ReadBoolean();
        }
        #endregion
    }
}
