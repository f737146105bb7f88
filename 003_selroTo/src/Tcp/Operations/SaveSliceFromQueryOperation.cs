/*
 * Asks the server to save a slice from a query. Output writes the cube id, an object reference and
 * the slice name, in that order. The reply is one OperationResult.
 */
using System;
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class SaveSliceFromQueryOperation : Operation
    {
        #region Fields
        private readonly UInt32 cubeId;
        /// <summary>
        /// Sent as a 32-bit value between the cube id and the name; this class does not interpret
        /// it.
        /// </summary>
        private readonly UInt32 objectReference;
        private readonly string sliceName;
        #endregion
        #region Return values
        private OperationResult result;
        #endregion
        #region Constructor
        public SaveSliceFromQueryOperation(UInt32 cubeId, UInt32 objectReference, string sliceName)
            : base(OperationCode.DO_SAVESLICEFROMQUERY)
        {
            this.cubeId = cubeId;
            this.objectReference = objectReference;
            this.sliceName = sliceName;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {        
            writer.Write(cubeId);
            writer.Write(objectReference);
            writer.Write(sliceName);
        }
        protected override void Input(Reader reader)
        {
            // No other data follows the OperationResult.
            result = reader.ReadOperationResult();
        }
        #endregion
        #region Properties
        public OperationResult Result
        {
            get { return result; }
        }
        #endregion
    }
}
