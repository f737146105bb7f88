/*
 * Fetches one metadata object by type and id. Output writes the MetaType, the object id and the
 * two hint values, in that order. Input reads a success flag and, only when it is true, an object
 * decoded according to the same MetaType that was sent.
 */
using selroTo.Tcp.DTO;
using selroTo.Api;
using selroTo.Tcp.RW;
using System;

namespace selroTo.Tcp.Operations
{
    public class MetaObjectFromIdOperation : Operation
    {
        #region Fields
        private readonly MetaType metaType;
        private readonly UInt32 objectId;
        private readonly UInt32 hint;
        private readonly UInt32 hint2;
        #endregion
        #region Return values
        private bool result;
        /// <summary>
        /// Stays null when the server reports failure, so check Result before using MetaObject.
        /// </summary>
        private BaseMetaData metaObject;
        #endregion
        #region Constructor
        public MetaObjectFromIdOperation(MetaType metaType, UInt32 objectId, UInt32 hint, UInt32 hint2)
            : base(OperationCode.DO_METAOBJECTFROMID)
        {
            this.metaType = metaType;
            this.objectId = objectId;
            this.hint = hint;
            this.hint2 = hint2;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(metaType);
            writer.Write(objectId);
            writer.Write(hint);
            writer.Write(hint2);
        }
        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            if (result)
            {
                // The type given to the constructor is reused to decode the reply, so the request
                // and the decoding always agree on the type.
                metaObject = reader.ReadMetaObject(metaType);
            }
        }
        #endregion
        #region Properties
        public bool Result
        {
            get { return result; }
        }
        public BaseMetaData MetaObject
        {
            get { return metaObject; }
        }
        #endregion
    }
}
