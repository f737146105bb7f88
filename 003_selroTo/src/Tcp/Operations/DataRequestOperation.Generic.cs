/*
 * Requests a page of meta objects of type T. The read creator gives the base its meta type and
 * property mask, and the same creator is later passed to Helper.ReadMetaObjects to read the reply.
 */
using selroTo.Api;
using selroTo.Tcp.RW;
using System.Collections.Generic;

namespace selroTo.Tcp.Operations
{
    class DataRequestOperation<T> : ExtendedOperation<T> where T : Meta, IRead
    {
        private readonly IReadCreator readCreator;
        private readonly uint startItem;
        private readonly uint itemCount;
        private readonly MetaType fromType;

        public DataRequestOperation(
            IReadCreator readCreator,
            uint startItem,
            uint itemCount,
            uint hint,
            uint hint2,
            uint hint3,
            MetaType fromType)
            : base(OperationCode.DO_DATAREQUEST_EX, readCreator.MetaType, hint, hint2, hint3, readCreator.PropertyMask)
        {
            this.readCreator = readCreator;
            this.startItem = startItem;
            this.itemCount = itemCount;
            this.fromType = fromType;
        }

        protected override void Output(Writer writer)
        {
            // The field order differs from ExtendedOperation.Output, because Hint3 comes after
            // fromType, so the base Output is not reused here.
            writer.Write(startItem);
            writer.Write(itemCount);
            writer.Write(Hint1);
            writer.Write(Hint2);
            writer.Write(fromType);
            writer.Write(Hint3);
            writer.Write(PropertyMask);
        }

        protected override void Input(Reader reader)
        {
            // Success is a 16-bit value, and any nonzero number counts as true, unlike the boolean
            // flags used elsewhere. The objects are read only when it is set.
            result = (reader.ReadUInt16() != 0);
            if (result == true)
                metaObjects = Helper.ReadMetaObjects<T>(readCreator, reader);
        }

        public List<T> MetaObjects
        {
            get { return metaObjects; }
        }
    }
}
