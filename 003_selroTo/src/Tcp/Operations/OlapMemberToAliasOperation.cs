/*
 * Converts a member, looked up within a dimension and an alias group, into its alias name. Output
 * writes the dimension, group and member in that order. Input reads a success boolean and, only on
 * success, a string into aliasName.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for OlapMemberToAliasOperation.
    /// </summary>
    public class OlapMemberToAliasOperation : Operation
    {
        private readonly string dimensionName;
        private readonly string groupName;
        private readonly string memberName;
        /// <summary>
        /// This starts as the empty string, so AliasName is never null, including after a failed
        /// lookup.
        /// </summary>
        private string aliasName = string.Empty;
        private bool result;

        public OlapMemberToAliasOperation(string dimensionName, string groupName, string memberName)
            : base(OperationCode.DO_OLAPMEMBERTOALIAS)
        {
            this.dimensionName = dimensionName;
            this.groupName = groupName;
            this.memberName = memberName;
        }

        protected override void Output(Writer writer)
        {
            // The dimension, group and member order is the request layout, and changing it changes
            // what the server receives.
            writer.Write(dimensionName);
            writer.Write(groupName);
            writer.Write(memberName);
        }

        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            // The alias string is in the reply only when the flag is true.
            if (result)
            {
                aliasName = reader.ReadString();
            }
        }

        public bool Result
        {
            get
            {
                return result;
            }
        }
        /// <summary>
        /// This is still the empty string when Result is false, so check Result before trusting it.
        /// </summary>
        public string AliasName
        {
            get
            {
                return aliasName;
            }
        }

    }
}
