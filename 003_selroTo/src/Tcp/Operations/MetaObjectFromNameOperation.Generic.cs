/*
 * Looks up one meta object by its name. The reply is read into the same instance the caller passed
 * in, which then becomes the only item in metaObjects.
 */
using selroTo.Api;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    class MetaObjectFromNameOperation<T> : ExtendedOperation<T> where T : Meta, IRead, IReadCreator
    {
        private T metaObject;

        public MetaObjectFromNameOperation(T metaObject)
            : this(metaObject, 0, 0, 0)
        {
        }

        public MetaObjectFromNameOperation(T metaObject, uint hint, uint hint2, uint hint3)
            : base(OperationCode.DO_RETRIEVE_OBJECT_BYNAME,
            ((Meta)metaObject).MetaType == MetaType.Hierarchy ? MetaType.Dimension : ((Meta)metaObject).MetaType,
            hint,
            hint2,
            hint3,
            metaObject.PropertyMask)
        {
            this.metaObject = metaObject;
        }

        protected override void Output(Writer writer)
        {
            // The name goes before the hints and mask that base.Output writes.
            writer.Write(metaObject.Name);
            base.Output(writer);
        }

        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            if (result == true)
            {
                metaObject.Read(reader);
                metaObjects.Clear();
                metaObjects.Add(metaObject);
            }
        }
    }
}
