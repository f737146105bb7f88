/*
 * Sends a security edit for a meta object: the target type, a MetaOperation, a parent id and a
 * MetaObjectSecurity record. It keeps the server's OperationResult. Output writes those four
 * values in order, and Input reads the result that Result exposes.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for EditSecurityForMetaObjectOperation.
    /// </summary>
    public class EditSecurityForMetaObjectOperation : Operation
    {
        private readonly selroTo.Api.MetaType toType;
        private readonly MetaOperation operation;
        private readonly uint parentId;
        private readonly selroTo.Tcp.DTO.MetaObjectSecurity metaSecurityObject;
        private OperationResult result;

        public EditSecurityForMetaObjectOperation(selroTo.Api.MetaType toType, MetaOperation operation, uint parentId, selroTo.Tcp.DTO.MetaObjectSecurity metaSecurityObject)
            : base(OperationCode.DO_EDITSECURITYFORMETAOBJECT)
        {
            this.toType = toType;
            this.parentId = parentId;
            this.operation = operation;
            this.parentId = parentId;
            this.metaSecurityObject = metaSecurityObject;
            
        }

        protected override void Output(Writer writer)
        {
            // The order is type, operation, parent id, then the security record. This order is the
            // request layout.
            writer.Write(this.toType);
            writer.Write(this.operation);
            writer.Write(this.parentId);
            // The security record is handed to the writer as the last parameter, and nothing
            // follows it.
            writer.Write(this.metaSecurityObject);
        }

        protected override void Input(Reader reader)
        {
            // Until Input has run, result holds the enum default.
            result = reader.ReadOperationResult();
        }

        public OperationResult Result
        {
            get
            {
                return result;
            }
        }
    }
}
