/*
 * Asks whether one object of a meta type, identified by id, can be edited, and keeps the server's
 * OperationResult. Output writes the type and then the id, and Input reads the result.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for IsEditableOperation.
    /// </summary>
    public class IsEditableOperation : Operation
    {
        private readonly selroTo.Api.MetaType metaType;
        private readonly uint				objectId;
        private OperationResult				result;

        public IsEditableOperation(selroTo.Api.MetaType metaType, uint objectId) : base(OperationCode.DO_ISEDITABLE)
        {
            this.metaType = metaType;
            this.objectId = objectId;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(this.metaType);
            // The object id follows the meta type, and this pair makes up the whole request.
            writer.Write(this.objectId);
        }

        protected override void Input(Reader reader)
        {
            // The reply holds only the OperationResult.
            result = reader.ReadOperationResult();
        }

        /// <summary>
        /// This property is named after its own type, OperationResult. Until Input has run, it
        /// returns the enum default.
        /// </summary>
        public OperationResult OperationResult
        {
            get
            {
                return result;
            }
        }
    }

}
