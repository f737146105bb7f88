using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// This class provides methods to create db.
    /// </summary>
    public class CreateDbOperation : ServerOperation
    {
        private readonly string dbName;
        private readonly string dbPathToFile;

        private bool result;

        /// <summary>
        /// Constructor of CreateDbOperation class
        /// </summary>
        /// <param name="dbName">name of database</param>
        /// <param name="dbPathToFile">physical filename of database</param>
        public CreateDbOperation(string dbName, string dbPathToFile) : base(OperationCode.DO_CREATEDB)
        {
            this.dbName = dbName;
            this.dbPathToFile = dbPathToFile;            
        }

        /// <summary>
        /// From the Operation class.  Serializes the operation and the necessary parameters 
        /// to be sent to the server using a Writer. 
        /// </summary>
        /// <param name="writer">Writer</param>
        protected override void Output(Writer writer)
        {
            // Name is written before the path; swapping them would create a database under the
            // path name.
            writer.Write(dbName);
            writer.Write(dbPathToFile);
            
        }

        /// <summary>
        /// From the Operation class.  The operation response is deserialized from the
        /// Reader.
        /// </summary>
        /// <param name="reader">Reader</param>
        protected override void Input(Reader reader)
        {
            // A single boolean reply; no error detail is returned, so callers only learn success
            // or failure.
            this.result = reader.ReadBoolean();
        }

        /// <summary>
        /// Return True if the database has been created.
        /// </summary>
        public bool Result
        {
            get
            {
                return result;
            }
        }
    }

}
