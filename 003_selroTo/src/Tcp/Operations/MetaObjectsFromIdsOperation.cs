/*
 * Batch form of the single-id metadata lookup. It sends a MetaType, an id array and two hints. On
 * success it decodes the returned objects into an ArrayList through Helper.ReadMetaObjects, using
 * the same MetaType.
 */
using selroTo.Tcp.DTO;
using selroTo.Api;
using selroTo.Tcp.RW;
using System;
using System.Collections;

namespace selroTo.Tcp.Operations
{
    public class MetaObjectsFromIdsOperation : Operation
    {
        #region Fields
        private readonly MetaType metaType;
        private readonly UInt32[] objectIds;
        private readonly UInt32 hint;
        private readonly UInt32 hint2;
        #endregion
        #region Return values
        private bool result;
        /// <summary>
        /// No initial list is created, so MetaObjects is null whenever Result is false.
        /// </summary>
        private ArrayList metaObjects;
        #endregion
        #region Constructor
        public MetaObjectsFromIdsOperation(MetaType metaType, UInt32[] objectIds, UInt32 hint, UInt32 hint2)
            : base(OperationCode.DO_METAOBJECTSFROMIDS)
        {
            this.metaType = metaType;
            this.objectIds = objectIds;
            this.hint = hint;
            this.hint2 = hint2;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(metaType);
            // The whole id array is written in one call, in the order the caller supplied.
            writer.Write(objectIds);
            writer.Write(hint);
            writer.Write(hint2);
        }
        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            if (result)
            {
                // Decoding here goes through Helper rather than a method on the reader.
                metaObjects = Helper.ReadMetaObjects(reader, metaType);
            }
        }
        #endregion
        #region Properties
        public bool Result
        {
            get { return result; }
        }
        public ArrayList MetaObjects
        {
            get { return metaObjects; }
        }
        #endregion
    }
}
