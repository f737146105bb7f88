/*
 * Converts an alias, looked up within a dimension and an alias group, into the member name it
 * stands for. Output writes the dimension, group and alias in that order. Input reads a success
 * boolean and, only on success, a string into memberName.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for OlapAliasToMemberOperation.
    /// </summary>
    public class OlapAliasToMemberOperation : Operation
    {
        private readonly string dimensionName;
        private readonly string groupName;
        private readonly string aliasName;
        /// <summary>
        /// This starts as the empty string, so MemberName is never null, even when the lookup
        /// fails.
        /// </summary>
        private string memberName = string.Empty;
        private bool result;

        public OlapAliasToMemberOperation(string dimensionName, string groupName, string aliasName)
            : base(OperationCode.DO_OLAPALIASTOMEMBER)
        {
            this.dimensionName = dimensionName;
            this.groupName = groupName;
            this.aliasName = aliasName;
        }

        protected override void Output(Writer writer)
        {
            // The dimension, group and alias order is the request layout, and swapping these
            // strings changes what the server receives.
            writer.Write(dimensionName);
            writer.Write(groupName);
            writer.Write(aliasName);
        }

        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            // The member name is present in the reply only when the flag is true, so nothing more
            // is read on failure.
            if (result)
            {
                memberName = reader.ReadString();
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
        /// This is still the empty string when Result is false, so check Result to tell a failure
        /// apart from a real empty name.
        /// </summary>
        public string MemberName
        {
            get
            {
                return memberName;
            }
        }

    }

}
