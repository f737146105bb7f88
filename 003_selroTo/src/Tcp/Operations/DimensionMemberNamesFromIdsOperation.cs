/*
 * Turns member ids of a dimension, given by its id, into names. Output writes the dimension id and
 * then the id array, and Input reads a success flag followed, only when it is set, by a string
 * array.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    public class DimensionMemberNamesFromIdsOperation : Operation
    {
        private readonly uint dimensionId;
        private readonly uint[] memberIds;

        private bool result;
        /// <summary>
        /// Empty by default, so a failed lookup leaves MemberNames as a zero-length array rather
        /// than null.
        /// </summary>
        private string[] memberNames = new string[0];

        public DimensionMemberNamesFromIdsOperation(uint dimensionId, uint[] memberIds)
            : base(OperationCode.DO_DIMENSION_MEMBERNAMES_FROM_IDS)
        {
            this.dimensionId = dimensionId;
            this.memberIds = memberIds;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(dimensionId);
            writer.Write(memberIds);
        }

        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            if (result == true)
                memberNames = reader.ReadStringArray();
        }

        public bool Result
        {
            get { return result; }
        }

        public string[] MemberNames
        {
            get { return memberNames; }
        }
    }
}
