/*
 * Requests the software version with an empty body and keeps the reply as an unsigned 64-bit
 * value, exposed unchanged through Version.
 */
using System;

using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class GetSoftwareVersionOperation : Operation
    {
        #region Fields
        #endregion
        #region Return values
        private ulong version;
        #endregion
        #region Constructor
        public GetSoftwareVersionOperation()
            : base(OperationCode.DO_GETCLIENTSOFTWAREVERSION)
        {
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
        }
        protected override void Input(Reader reader)
        {
            // Read as a single ulong with no success flag; splitting it into parts, if needed, is
            // left to callers.
            version = reader.ReadUInt64();
        }
        #endregion
        #region Properties
        public ulong Version
        {
            get { return version; }
        }
        #endregion
    }
}
