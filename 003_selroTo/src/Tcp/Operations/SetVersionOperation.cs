/*
 * Sends a 64-bit version number under the set-version code and reads a single boolean reply.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class SetVersionOperation : Operation
    {
        #region Fields
        private readonly ulong version;
        #endregion
        #region Return values
        private bool result;
        #endregion
        #region Constructor
        public SetVersionOperation(ulong version) : base(OperationCode.DO_SETVERSION)
        {
            this.version = version;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            // Written as a ulong, the same width the software-version call reads back.
            writer.Write(version);
        }
        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
        }
        #endregion
    }
}
