/*
 * Sends an edit of one meta object under a parent. Output writes the object's meta type, the
 * MetaOperation, the parent id, the object itself and then two hints, in that order. Input reads
 * back an OperationResult.
 */
using selroTo.Api;
using selroTo.Tcp.DTO;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    public class EditMetaObjectOperation<T> : Operation where T : IWrite, Meta
    {
        private readonly MetaOperation operation;
        private readonly uint parentId;
        private readonly T metaObject;
        private readonly uint hint;
        private readonly uint hint2;

        private OperationResult result;

        public EditMetaObjectOperation(MetaOperation operation, uint parentId, T metaObject, uint hint, uint hint2)
            : base(OperationCode.DO_METAEDIT)
        {
            this.operation = operation;
            this.parentId = parentId;
            this.metaObject = metaObject;
            this.hint = hint;
            this.hint2 = hint2;
        }

        protected override void Output(Writer writer)
        {
            // The meta type is taken from the object at send time, not at construction, so any
            // change made to the object before execution is what gets sent.
            writer.Write(metaObject.MetaType);
            writer.Write(operation);
            writer.Write(parentId);
            writer.Write(metaObject);
            writer.Write(hint);
            writer.Write(hint2);
        }

        protected override void Input(Reader reader)
        {
            result = reader.ReadOperationResult();
        }

        public OperationResult Result
        {
            get { return result; }
        }
    }
}
