/*
 * Turns member names of a named dimension into ids. Output writes the dimension name and then the
 * name array, and Input reads a success flag and, only on success, the id array.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    public class DimensionMemberIdsFromNamesOperation : Operation
    {
        private readonly string dimensionName;
        private readonly string[] memberNames;

        private bool result;
        /// <summary>
        /// The empty default keeps MemberIds from being null when the server reports failure.
        /// </summary>
        private uint[] memberIds = new uint[0];

        public DimensionMemberIdsFromNamesOperation(string dimensionName, string[] memberNames)
            : base(OperationCode.DO_DIMENSION_MEMBERIDS_FROM_NAMES)
        {
            this.dimensionName = dimensionName;
            this.memberNames = memberNames;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(dimensionName);
            writer.Write(memberNames);
        }

        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            if (result == true)
                memberIds = reader.ReadUInt32Array();
        }

        public bool Result
        {
            get { return result; }
        }

        public uint[] MemberIds
        {
            get { return memberIds; }
        }
    }
}
