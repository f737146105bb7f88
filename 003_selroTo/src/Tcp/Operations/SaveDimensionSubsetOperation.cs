/*
 * Asks the server to save a subset of a dimension under a name, given a slice id and a dimension
 * id, and keeps the OperationResult. Output writes the slice id, the dimension id and the name in
 * that order.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for SaveDimensionSubsetOperation.
    /// </summary>
    public class SaveDimensionSubsetOperation : Operation
    {
        private readonly uint sliceId;
        private readonly uint dimensionId;
        private readonly string subsetName;
        private OperationResult result;

        public SaveDimensionSubsetOperation(uint sliceId, uint dimensionId, string subsetName) : base(OperationCode.DO_SAVEDIMENSIONSUBSET)
        {
            this.sliceId = sliceId;
            this.dimensionId = dimensionId;
            this.subsetName = subsetName;
        }

        protected override void Output(Writer writer)
        {
            // Both ids are unsigned 32-bit values and come before the subset name. Swapping the
            // two ids would send them in each other's place, with no error raised here.
            writer.Write(sliceId);
            writer.Write(dimensionId);
            writer.Write(subsetName);
        }

        protected override void Input(Reader reader)
        {
            // The reply holds only the OperationResult, which stays at the enum default until
            // Input has run.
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
