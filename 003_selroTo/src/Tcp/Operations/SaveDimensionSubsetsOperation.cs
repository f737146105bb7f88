/*
 * Asks the server to save the subsets of the given dimensions to a file. It sends the dimension id
 * array before the file name and reads one boolean reply.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class SaveDimensionSubsetsOperation : Operation
    {
        #region Fields
        private readonly uint[] dimensionIds;
        private readonly string fileName;
        #endregion
        #region Return values
        private bool result;
        #endregion
        #region Constructor
        public SaveDimensionSubsetsOperation(uint[] dimensionIds, string fileName) : base(OperationCode.DO_SAVEDIMENSIONSUBSETS)
        {
            // The id array is kept by reference and written as a whole in Output.
            this.dimensionIds = dimensionIds;
            this.fileName = fileName;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(dimensionIds);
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
