/*
 * Sets whether access to a cube is denied. Output writes the cube id and then the flag, and Input
 * keeps the single boolean the server returns as Result.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    public class DenyCubeAccessOperation : Operation
    {
        private readonly uint cubeId;
        private readonly bool accessDenied;

        /// <summary>
        /// False until a reply has been read.
        /// </summary>
        private bool result;

        public DenyCubeAccessOperation(uint cubeId, bool accessDenied)
            : base(OperationCode.DO_DENY_CUBE_ACCESS)
        {
            this.cubeId = cubeId;
            this.accessDenied = accessDenied;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(cubeId);
            writer.Write(accessDenied);
        }

        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
        }

        public bool Result
        {
            get { return result; }
        }
    }
}
