/*
 * Sends an edit of one meta object: its type, the MetaOperation to apply, the parent id, the
 * object itself and two hints. It keeps the OperationResult. Output writes the six values in a
 * fixed order, and Input reads the single result.
 */
using selroTo.Api;
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
namespace selroTo.Tcp.Operations
{
	/// <summary>
	/// Summary description for EditMetaObjectOperation.
	/// </summary>
	public class EditMetaObjectOperation : Operation
	{
		private readonly MetaType	metaType;
		private readonly MetaOperation		  operation;
		private readonly uint		 parentId;
		/// <summary>
		/// This holds the object as an IWrite, so any implementation of that interface can be sent.
		/// </summary>
		private readonly IWrite      metaObject;		
		private readonly uint		 hint;
		private readonly uint		 hint2;
		private OperationResult		result;
		
		public EditMetaObjectOperation(MetaType metaType, MetaOperation operation, uint parentId, IWrite metaObject,  uint hint, uint hint2) : base(OperationCode.DO_EDITMETAOBJECT)
		{
			this.metaType = metaType;
			this.operation = operation;
			this.parentId = parentId;
			this.metaObject = metaObject;
			this.hint = hint;
			this.hint2 = hint2;
		}
		
		protected override void Output(Writer writer)
		{
			writer.Write(this.metaType);
			writer.Write(this.operation);
			writer.Write(this.parentId);
			// The object is written between the parent id and the hints, through the writer's
			// handling of IWrite.
			writer.Write(this.metaObject);
			writer.Write(this.hint);
			writer.Write(this.hint2);
		}

		protected override void Input(Reader reader)
		{ 
			// Until Input has run, result keeps the enum default.
			result  = reader.ReadOperationResult();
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
