/*
 * Asks for the index of a named member within a named dimension. Output writes the dimension and
 * then the member name, and Input reads a 32-bit unsigned index that MemberIndex returns.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for OlapMemberIndexOperation.
    /// </summary>
    public class OlapMemberIndexOperation : Operation
    {
        private readonly string dimensionName;
        private readonly string memberName;
        private uint memberIndex;

        public OlapMemberIndexOperation(string dimensionName, string memberName) : base(OperationCode.DO_OLAPMEMBERINDEX)
        {
            this.dimensionName = dimensionName;
            this.memberName = memberName;
        }

        protected override void Output(Writer writer)
        {
            // The dimension name comes first and the member name second. This order is the request
            // layout.
            writer.Write(this.dimensionName);
            writer.Write(this.memberName);
        }

        protected override void Input(Reader reader)
        {
            // The reply is only the unsigned index, which stays 0 until Input has run.
            this.memberIndex = reader.ReadUInt32();
        }

        public uint MemberIndex
        {
            get
            {
                return memberIndex;
            }
        }
    }
}
