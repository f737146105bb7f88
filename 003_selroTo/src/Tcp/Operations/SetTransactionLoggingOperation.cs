/*
 * Through a ServerOperation, sets transaction logging for a named database. It writes the name and
 * then the flag, and reads one boolean reply.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class SetTransactionLoggingOperation : ServerOperation
    {
        #region Fields
        private readonly string DatabaseName;
        private readonly bool logTransactions;
        #endregion
        #region Return values
        private bool result;
        #endregion
        #region Constructor
        public SetTransactionLoggingOperation(string DatabaseName, bool logTransactions) : base(OperationCode.DO_SETLOGTRANSACTIONS)
        {
            // Both arguments are stored unchecked; a null name goes to the writer as is.
            this.DatabaseName = DatabaseName;
            this.logTransactions = logTransactions;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(DatabaseName);
            writer.Write(logTransactions);
        }
        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
        }
        #endregion
    }
}
