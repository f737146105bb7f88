/*
 * Sends a cube id and a dependency string for compilation and keeps the ParserError the server
 * returns. Output writes the two parameters in a fixed order, and Input reads one ParserError that
 * the ParserError property exposes.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for CompileDependenciesOperation.
    /// </summary>
    public class CompileDependenciesOperation : Operation
    {
        private readonly uint  cubeId;
        private readonly string dependency;

        private ParserError parserError;

        public CompileDependenciesOperation(uint cubeId, string dependency) : base(OperationCode.DO_COMPILEDEPENDENCIES)
        {
            this.cubeId      = cubeId;
            this.dependency  = dependency;
        }

        protected override void Output(Writer writer)
        {
            // The cube id comes first and the dependency text second. This order is the request
            // layout.
            writer.Write(cubeId);
            writer.Write(dependency);
        }

        protected override void Input(Reader reader)
        {
            // The reply consists only of the ParserError record, and nothing else is read after
            // it.
            parserError = reader.ReadParserError();
        }

        public ParserError ParserError
        {
            get
            {
                return parserError;
            }
        }
    }

}
