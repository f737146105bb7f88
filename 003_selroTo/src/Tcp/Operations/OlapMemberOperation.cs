/*
 * Gets the name of the member at a given element index in a named dimension. Output writes the
 * dimension name and then the unsigned index. Input reads a success boolean and, only on success,
 * the member name.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for OlapMemberOperation.
    /// </summary>
    public class OlapMemberOperation : Operation
    {
        private readonly string dimensionName;
        private readonly uint elementIndex;
        /// <summary>
        /// This starts as the empty string, so MemberName stays empty rather than null when the
        /// server reports failure.
        /// </summary>
        private string memberName = string.Empty;
        private bool result;

        public OlapMemberOperation(string dimensionName, uint elementIndex)
            : base(OperationCode.DO_OLAPMEMBER)
        {
            this.dimensionName = dimensionName;
            this.elementIndex = elementIndex;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(dimensionName);
            // The index is written after the dimension name and sent as given, with no bounds
            // check here.
            writer.Write(elementIndex);
        }

        protected override void Input(Reader reader)
        {
            this.result = reader.ReadBoolean();
            // The name string is in the reply only when the flag is true, so nothing else is read
            // on failure.
            if (result)
            {
                this.memberName = reader.ReadString();
            }
        }

        public bool Result
        {
            get
            {
                return result;
            }
        }
        public string MemberName
        {
            get
            {
                return memberName;
            }
        }
    }
}
