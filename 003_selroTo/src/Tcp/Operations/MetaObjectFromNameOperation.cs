/*
 * Fetches one meta object by name. ExtendedOperation.Execute sends the code, context and meta
 * type, Output adds the name in front of the base hints and mask, and Input reads one object into
 * metaObjects on success. MetaObject returns that first entry, or null.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
namespace selroTo.Tcp.Operations
{
	/// <summary>
	/// Summary description for MetaObjectFromNameOperation.
	/// </summary>
	public class MetaObjectFromNameOperation : ExtendedOperation
	{
		private readonly string			objectName;
		
		/// <summary>
		/// A request for Property is sent as PropertyGroup. That mapped type is also what Input
		/// later passes to ReadMetaObject, through this.MetaType.
		/// </summary>
		public MetaObjectFromNameOperation(selroTo.Api.MetaType metaType, string objectName, uint hint, uint hint2, uint hint3, uint propertyMask) 
			: 	
			base(OperationCode.DO_METAOBJECTFROMNAME, ((metaType == selroTo.Api.MetaType.Property) ? selroTo.Api.MetaType.PropertyGroup : metaType), hint, hint2, hint3, propertyMask)
		{			
			this.objectName = objectName;
		}
		
		protected override void Output(Writer writer)
		{
			// The name is written before calling base.Output, so the layout is the name followed
			// by hint1, hint2, hint3 and the mask.
			writer.Write(objectName);
			base.Output (writer);
		}		

		protected override void Input(Reader reader)
		{
			this.result = reader.ReadBoolean();
			if (result)
			{
				BaseMetaData metaObject = reader.ReadMetaObject(this.MetaType, this.PropertyMask);
				// The list holds at most one entry. It is added when the list is empty and
				// overwritten at index 0 otherwise, so running Input again does not grow the list.
				if (metaObjects.Count == 0)
				{
					metaObjects.Add(metaObject);
				}
				else
				{
					metaObjects[0] = metaObject;
				}
			}
		}

		public BaseMetaData MetaObject
		{
			get
			{
				if (metaObjects.Count > 0)
				{
					return (BaseMetaData)metaObjects[0];
				}
				// Null is returned when no object has been read, for example when the server
				// reported false on the first call.
				return null;
			}
		}
	}
}
