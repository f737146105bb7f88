/*
 * Asks the server to reset its caches with no payload, storing the single boolean reply directly
 * in the inherited success field.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    class ResetServerCacheOperation : Operation
    {
        public ResetServerCacheOperation()
            : base(OperationCode.DO_RESET_SRV_CACHES)
        {
        }

        protected override void Output(Writer writer)
        {
        }

        protected override void Input(Reader reader)
        {
            success = reader.ReadBoolean();
        }
    }
}
