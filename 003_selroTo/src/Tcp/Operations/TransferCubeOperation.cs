/*
 * Asks the server to transfer data from one cube to another. It writes the source name, the
 * destination name and the TransferCubeData settings, in that order, and reads one boolean reply.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class TransferCubeOperation : Operation
    {
        #region Fields
        private readonly string sourceCubeName;
        private readonly string destinationCubeName;
        private readonly TransferCubeData transferCubeData;
        #endregion
        #region Return values
        private bool result;
        #endregion
        #region Constructor
        public TransferCubeOperation(string sourceCubeName, string destinationCubeName, TransferCubeData transferCubeData)
            : base(OperationCode.DO_TRANSFERCUBE)
        {
            this.sourceCubeName = sourceCubeName;
            this.destinationCubeName = destinationCubeName;
            // None of these arguments is checked. The export call, by contrast, rejects a null
            // name or settings object in its constructor.
            this.transferCubeData = transferCubeData;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(sourceCubeName);
            writer.Write(destinationCubeName);
            // The settings are passed to writer.Write as a TransferCubeData, the same way the
            // export call sends them.
            writer.Write(transferCubeData);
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
