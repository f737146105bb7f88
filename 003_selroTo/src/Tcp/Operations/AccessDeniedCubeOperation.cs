/*
 * Asks the server whether one cube is denied. Output sends the cube id, and Input reads a success
 * flag and, only when that flag is true, a second flag giving the denial.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    public class AccessDeniedCubeOperation : Operation
    {
        private readonly uint cubeId;

        private bool result;
        /// <summary>
        /// Starts true, so when the reply's first flag is false the cube still reads as denied.
        /// </summary>
        private bool accessDenied = true;

        public AccessDeniedCubeOperation(uint cubeId)
            : base(OperationCode.DO_IS_CUBE_DENIED)
        {
            this.cubeId = cubeId;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(cubeId);
        }

        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            if (result == true)
                accessDenied = reader.ReadBoolean();
        }

        public bool Result
        {
            get { return result; }
        }

        public bool AccessDenied
        {
            get { return accessDenied; }
        }
    }
}
