/*
 * Adds a named member to a named subset of a dimension, optionally after another member, and keeps
 * the server's OperationResult. It can be built from raw ids and names or from a Subset and a
 * Member. Both constructors fill the same four fields, which Output writes in a fixed order before
 * Input reads the result.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
using selroTo.Api;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for AddMemberToSubsetOperation.
    /// </summary>
    public class AddMemberToSubsetOperation : Operation
    {
        private readonly uint dimensionId;
        private readonly string subsetName;
        private readonly string memberName;
        /// <summary>
        /// This is the name of the member to insert after. The second constructor sets it to the
        /// empty string rather than null.
        /// </summary>
        private readonly string insertAfter;
        private OperationResult result;

        public AddMemberToSubsetOperation(uint dimensionId, string subsetName, string memberName, string insertAfter) : base(OperationCode.DO_ADDMEMBERTOSUBSET)
        {
            this.dimensionId = dimensionId;
            this.subsetName = subsetName;
            this.memberName = memberName;
            this.insertAfter = insertAfter;
        }

        public AddMemberToSubsetOperation(Subset subset, Api.Member member) : base(OperationCode.DO_ADDMEMBERTOSUBSET)
        {
            // The subset's Dimension is cast to InternalObject to get its internal id. If the
            // dimension is not that type, the cast throws InvalidCastException.
            this.dimensionId = ((selroTo.GarroRen.InternalObject)subset.Dimension).InternalId;
            this.subsetName = subset.Name;
            this.memberName = member.Name;
            this.insertAfter = string.Empty;
        }

        protected override void Output(Writer writer)
        {
            // The order is dimension id, subset name, member name, then insertAfter. This is the
            // request layout, and the three strings must not be swapped.
            writer.Write(dimensionId);
            writer.Write(subsetName);
            writer.Write(memberName);
            writer.Write(insertAfter);
        }

        protected override void Input(Reader reader)
        {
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
