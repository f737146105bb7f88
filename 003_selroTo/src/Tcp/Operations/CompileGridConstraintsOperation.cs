/*
 * Sends a constraint expression for one dimension of a cube and keeps the ParserError that comes
 * back. Output writes four fields in a fixed order: cube id, dimension id, row flag, then the
 * constraint text. Reordering them changes the wire format the reply depends on.
 */
using System;
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class CompileGridConstraintsOperation : Operation
    {
        #region Fields
        private readonly UInt32 cubeId;
        private readonly UInt32 dimensionId;
        private readonly bool rowConstraints;
        private readonly string constraints;
        #endregion
        #region Return values
        private ParserError parserError;
        #endregion
        #region Constructor
        public CompileGridConstraintsOperation(UInt32 cubeId, UInt32 dimensionId, bool rowConstraints, string constraints)
            : base(OperationCode.DO_COMPILEGRIDCONSTRAINTS)
        {
            this.cubeId = cubeId;
            this.dimensionId = dimensionId;
            this.rowConstraints = rowConstraints;
            this.constraints = constraints;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(cubeId);
            writer.Write(dimensionId);
            writer.Write(rowConstraints);
            writer.Write(constraints);
        }
        protected override void Input(Reader reader)
        {
            // Only a ParserError is read back, with no separate success flag, so any outcome is
            // carried inside that value.
            parserError = reader.ReadParserError();
        }
        #endregion
        #region Properties
        public ParserError ParserError
        {
            get { return parserError; }
        }
        #endregion
    }
}
