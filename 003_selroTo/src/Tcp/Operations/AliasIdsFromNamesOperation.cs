/*
 * Resolves alias names to numeric ids. Output writes the dimension name, then the alias group
 * name, then the name array, in that order. Input reads a success flag and, only on success, an
 * array of ids.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    public class AliasIdsFromNamesOperation : Operation
    {
        private readonly string dimensionName;
        private readonly string aliasGroupName;
        private readonly string[] aliasNames;

        private bool result;
        /// <summary>
        /// Starts as an empty array, so AliasIds returns an empty array rather than null when the
        /// server's flag is false.
        /// </summary>
        private uint[] aliasIds = new uint[0];

        public AliasIdsFromNamesOperation(string dimensionName, string aliasGroupName, string[] aliasNames)
            : base(OperationCode.DO_ALIAS_IDS_FROM_NAMES)
        {
            this.dimensionName = dimensionName;
            this.aliasGroupName = aliasGroupName;
            this.aliasNames = aliasNames;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(dimensionName);
            writer.Write(aliasGroupName);
            writer.Write(aliasNames);
        }

        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            if (result == true)
                aliasIds = reader.ReadUInt32Array();
        }

        public bool Result
        {
            get { return result; }
        }

        public uint[] AliasIds
        {
            get { return aliasIds; }
        }
    }
}
