/*
 * Looks up the name of one alias group of a dimension by index. It sends the dimension name and
 * the index, then reads a boolean, followed by the group name only when that boolean is true.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    public class OlapAliasGroupOperation : Operation
    {
        private readonly string dimensionName;
        private readonly uint aliasGroupIndex;
        private bool result;
        /// <summary>
        /// Starts empty, so AliasGroupName is an empty string rather than null whenever the reply
        /// reports failure.
        /// </summary>
        private string aliasGroupName = string.Empty;

        public OlapAliasGroupOperation(string dimensionName, uint aliasGroupIndex)
            : base(OperationCode.OLAP_ALIASGROUP)
        {
            this.dimensionName = dimensionName;
            this.aliasGroupIndex = aliasGroupIndex;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(dimensionName);
            writer.Write(aliasGroupIndex);
        }

        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            if(result)
            {
                aliasGroupName = reader.ReadString();
            }
        }

        public bool Result
        {
            get
            {
                return result;
            }
        }

        public string AliasGroupName
        {
            get
            {
                return aliasGroupName;
            }
        }
    }
}
