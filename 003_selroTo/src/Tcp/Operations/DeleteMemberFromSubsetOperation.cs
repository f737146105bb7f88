/*
 * Asks the server to remove a named member from a named subset of a dimension, given by id, and
 * keeps the OperationResult. Output writes the three parameters in a fixed order, and Input reads
 * the single result that Result exposes.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
using selroTo.Api;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for DeleteMemberFromSubsetOperation.
    /// </summary>
    public class DeleteMemberFromSubsetOperation : Operation
    {
        private readonly uint dimensionId;
        private readonly string subsetName;
        private readonly string memberName;
        private OperationResult result;

        public DeleteMemberFromSubsetOperation(uint dimensionId, string subsetName, string memberName)
            : base(OperationCode.DO_DELETEMEMBERFROMSUBSET)
        {
            this.dimensionId = dimensionId;
            this.subsetName = subsetName;
            this.memberName = memberName;
        }

        protected override void Output(Writer writer)
        {
            // The order is the dimension id, then the subset name, then the member name. The
            // request layout depends on it, so the two strings must not be swapped.
            writer.Write(dimensionId);
            writer.Write(subsetName);
            writer.Write(memberName);
        }

        protected override void Input(Reader reader)
        {
            // Until Input has run, result holds the enum default.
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
