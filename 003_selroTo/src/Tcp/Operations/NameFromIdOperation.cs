/*
 * Looks up an object's name from its MetaType, its id and one hint, then reads back a success flag
 * and a name string.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;
using selroTo.Api;
using System;

namespace selroTo.Tcp.Operations
{
	public class NameFromIdOperation : Operation
	{
		#region Fields
		private readonly MetaType metaType;
		private readonly UInt32 objectId;
        private readonly UInt32 hint;
		#endregion
		#region Return values
		private bool result;
		private string objectName;
		#endregion
		#region Constructor
        public NameFromIdOperation(MetaType metaType, UInt32 objectId, UInt32 hint)
            : base(OperationCode.DO_NAMEFROMID)
		{
			this.metaType = metaType;
			this.objectId = objectId;
            this.hint = hint;
		}
		#endregion
		#region Running				
		protected override void Output(Writer writer)
		{
			writer.Write(metaType);
			writer.Write(objectId);
            writer.Write(hint);
		}
		protected override void Input(Reader reader)
		{
			result = reader.ReadBoolean();
			// The name is read whether or not the flag is true, so every reply carries a string
			// after the flag. ObjectName holds whatever string the server sent, even on failure.
			objectName = reader.ReadString();
		}
		#endregion
		#region Properties
		public bool Result
		{
			get { return result; }
		}
		public string ObjectName
		{
			get { return objectName; }
		}
		#endregion
	}
}
