using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// This class provides methods to save db.
    /// </summary>
    public class SaveDbOperation : ServerOperation
    {
        private readonly string DatabaseName;
        private bool result;

        /// <summary>
        /// Constructor of SaveDbOperation class
        /// </summary>
        /// <param name="DatabaseName">Db Name</param>
        public SaveDbOperation(string DatabaseName) : base(OperationCode.DO_SAVEDB)
        {
            this.DatabaseName = DatabaseName;
        }

        /// <summary>
        /// From the Operation class.  Serializes the operation and the necessary parameters 
        /// to be sent to the server using a Writer. 
        /// </summary>
        /// <param name="writer">Writer</param>
        protected override void Output(Writer writer)
        {
            writer.Write(DatabaseName);
            // The trailing false is part of the save request frame; the server expects this
            // boolean after the name, so removing it shifts the frame.
            writer.Write(false);
        }

        /// <summary>
        /// From the Operation class.  The operation response is deserialized from the
        /// Reader.
        /// </summary>
        /// <param name="reader">Reader</param>
        protected override void Input(Reader reader)
        {
            // False means the server did not save; the value stays false until a reply is read.
            this.result = reader.ReadBoolean();
        }

        /// <summary>
        /// Return True if the database has been saved.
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
