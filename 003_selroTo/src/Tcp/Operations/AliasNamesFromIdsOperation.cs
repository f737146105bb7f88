/*
 * Looks up the names for alias ids. Output writes the dimension id, the alias group id and the id
 * array, in that order. Input reads a success flag and, only when it is true, a string array.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    public class AliasNamesFromIdsOperation : Operation
    {
        private readonly uint dimensionId;
        private readonly uint aliasGroupId;
        private readonly uint[] aliasIds;

        private bool result;
        /// <summary>
        /// Empty by default, so a failed reply leaves AliasNames as an empty array instead of null.
        /// </summary>
        private string[] aliasNames = new string[0];

        public AliasNamesFromIdsOperation(uint dimensionId, uint aliasGroupId, uint[] aliasIds)
            : base(OperationCode.DO_ALIAS_NAMES_FROM_IDS)
        {
            this.dimensionId = dimensionId;
            this.aliasGroupId = aliasGroupId;
            this.aliasIds = aliasIds;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(dimensionId);
            writer.Write(aliasGroupId);
            writer.Write(aliasIds);
        }

        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            if (result == true)
                aliasNames = reader.ReadStringArray();
        }

        public bool Result
        {
            get { return result; }
        }

        public string[] AliasNames
        {
            get { return aliasNames; }
        }
    }
}
