/*
 * Sends a cube id and formula text for compilation and keeps the ParserError the server returns.
 * Output writes the id and then the text, and Input reads the single ParserError record that the
 * property exposes.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for CompileFormulasOperation.
    /// </summary>
    public class CompileFormulasOperation : Operation
    {
        private readonly uint  cubeId;
        private readonly string formula;

        private ParserError parserError;
		
        public CompileFormulasOperation(uint cubeId, string formula) : base(OperationCode.DO_COMPILEFORMULAS)
        {
            this.cubeId = cubeId;
            this.formula = formula;
        }

        protected override void Output(Writer writer)
        {
            // The cube id must precede the formula string. The request layout depends on this
            // order.
            writer.Write(cubeId);
            writer.Write(formula);

        }

        protected override void Input(Reader reader)
        {            
            // This property stays unset until Input has run.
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
