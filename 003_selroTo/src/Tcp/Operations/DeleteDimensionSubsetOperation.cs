/*
 * Asks the server to delete a named subset from a dimension, given by id, and keeps the
 * OperationResult. Output writes the id and then the name, Input reads the one result, and Result
 * returns it.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for DeleteDimensionSubsetOperation.
    /// </summary>
    public class DeleteDimensionSubsetOperation : Operation
    {
        private readonly uint dimensionId;
        private readonly string subsetName;
        private OperationResult result;

        public DeleteDimensionSubsetOperation(uint dimensionId, string subsetName) : base(OperationCode.DO_DELETEDIMENSIONSUBSET)
        {
            this.dimensionId = dimensionId;
            this.subsetName = subsetName;
        }

        protected override void Output(Writer writer)
        {
            // The dimension id comes before the subset name. Changing this order changes the
            // request layout.
            writer.Write(dimensionId);
            writer.Write(subsetName);
        }

        protected override void Input(Reader reader)
        {
            // The reply holds only the OperationResult.
            result = reader.ReadOperationResult();
        }

        public OperationResult Result
        {
            get
            {
                return result;
            }
        }
    }

}
