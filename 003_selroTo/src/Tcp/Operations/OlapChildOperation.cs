/*
 * Gets the name of one child of a member in a dimension, selected by childIndex. Output writes the
 * dimension, the member and the index. Input reads a success boolean and, only on success, the
 * child's name.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for OlapChildOperation.
    /// </summary>
    public class OlapChildOperation : Operation
    {
        private readonly string dimensionName;
        private readonly string memberName;
        private readonly uint childIndex;
        /// <summary>
        /// This starts as the empty string, so ChildName stays empty when the server reports
        /// failure.
        /// </summary>
        private string childName = string.Empty;
        private bool result;

        public OlapChildOperation(string dimensionName, string memberName, uint childIndex)
            : base(OperationCode.DO_OLAPCHILD)
        {
            this.dimensionName = dimensionName;
            this.memberName = memberName;
            this.childIndex = childIndex;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(dimensionName);
            writer.Write(memberName);
            // The index is written as a 32-bit unsigned value after the two names. It is sent
            // exactly as given, with no range check here.
            writer.Write(childIndex);
        }

        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            // The name string is in the reply only when the flag is true. On false, nothing more
            // is read.
            if (result)
            {
                childName = reader.ReadString();
            }
        }

        public bool Result
        {
            get
            {
                return result;
            }
        }
        public string ChildName
        {
            get
            {
                return childName;
            }
        }
    }
}
