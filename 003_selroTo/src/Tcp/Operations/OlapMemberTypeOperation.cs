/*
 * Asks for the type of a named member in a named dimension. Output writes the dimension and then
 * the member. Input reads a success boolean and, only on success, a type name that is parsed into
 * the MemberType enum.
 */
using System;
using selroTo.Api;
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for OlapMemberTypeOperation.
    /// </summary>
    public class OlapMemberTypeOperation : Operation
    {
        private readonly string dimensionName;
        private readonly string memberName;
        /// <summary>
        /// This keeps the enum's default value when the server reports failure or Input has not
        /// run, so check Result first.
        /// </summary>
        private MemberType memberType;
        private bool result;

        public OlapMemberTypeOperation(string dimensionName, string memberName) : base(OperationCode.DO_OLAPMEMBERTYPE)
        {
            this.dimensionName = dimensionName;
            this.memberName = memberName;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(dimensionName);
            writer.Write(memberName);
        }

        protected override void Input(Reader reader)
        {
            this.result = reader.ReadBoolean();
            // The type string follows in the reply only when the flag is true.
            if (result)
            {
                string type = reader.ReadString();
                // Enum.Parse is called with ignoreCase set to true, so differences in letter case
                // are accepted. A string that matches no MemberType name makes Enum.Parse throw an
                // ArgumentException.
                this.memberType = (MemberType)Enum.Parse(typeof(MemberType), type, true);
            }
        }

        public bool Result
        {
            get
            {
                return result;
            }
        }
        public MemberType MemberType
        {
            get
            {
                return memberType;
            }
        }
    }
}
