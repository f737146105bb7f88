/*
 * Asks the server one yes-or-no question that takes no request parameters. Output writes nothing,
 * Input reads a single boolean into result, and Result returns it afterwards.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for AdministratorOperation.
    /// </summary>
    public class AdministratorOperation : Operation
    {
        private bool result;

        public AdministratorOperation() : base(OperationCode.DO_ADMINISTRATOR)
        {
        }

        protected override void Output(Writer writer)
        {
        }

        protected override void Input(Reader reader)
        {
            // The reply is exactly one boolean. Until Input has run, result keeps its default of
            // false.
            result = reader.ReadBoolean();
        }

        public bool Result
        {
            get
            {
                return result;
            }
        }
    }

}
