/*
 * Asks how many children a named member has in a named dimension. Output writes the dimension and
 * then the member, and Input reads a 32-bit unsigned count that ChildCount returns.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for OlapChildCountOperation.
    /// </summary>
    public class OlapChildCountOperation : Operation
    {
        private readonly string dimensionName;
        private readonly string memberName;
        private uint childCount;

        public OlapChildCountOperation(string dimensionName, string memberName)
            : base(OperationCode.DO_OLAPCHILDCOUNT)
        {
            this.dimensionName = dimensionName;
            this.memberName = memberName;
        }

        protected override void Output(Writer writer)
        {
            // The dimension name comes first and the member name second. Reordering them changes
            // the request.
            writer.Write(dimensionName);
            writer.Write(memberName);
        }

        protected override void Input(Reader reader)
        {
            // The reply is only the unsigned count, which stays 0 until Input has run.
            childCount = reader.ReadUInt32();
        }

        public uint ChildCount
        {
            get
            {
                return childCount;
            }
        }
    }
}
