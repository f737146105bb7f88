/*
 * Sends a meta type and an object id and keeps the server's OperationResult. Output writes the two
 * fields, Input reads the one result, and Result returns it.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for CancelMetaObjectOperation.
    /// </summary>
    public class CancelMetaObjectOperation : Operation
    {
        private readonly selroTo.Api.MetaType metaType;
        private readonly uint objectId;
        private OperationResult result;

        public CancelMetaObjectOperation(selroTo.Api.MetaType metaType, uint objectId) : base(OperationCode.DO_CANCELMETAOBJECT)
        {
            this.metaType = metaType;
            this.objectId = objectId;
        }

        protected override void Output(Writer writer)
        {
            // The meta type is written before the object id. This order is the request layout, so
            // swapping the two lines changes the bytes that are sent.
            writer.Write(this.metaType);
            writer.Write(this.objectId);
        }

        protected override void Input(Reader reader)
        {
            // Until Input has run, result holds the enum's default value.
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
