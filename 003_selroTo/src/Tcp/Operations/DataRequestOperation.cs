/*
 * Requests a page of meta objects of one type, starting at startItem and spanning itemCount items.
 * ExtendedOperation.Execute writes the code, context and meta type. This Output then appends its
 * own layout, and Input fills metaObjects only when the server reports success.
 */
using System.Collections;
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
using selroTo.Api;

namespace selroTo.Tcp.Operations
{
	/// <summary>
	/// Summary description for DataRequestOperation.
	/// </summary>
	public class DataRequestOperation : ExtendedOperation
	{
		private readonly uint		    startItem;
		private readonly uint			itemCount;
	    private readonly selroTo.Api.MetaType fromType;
		public DataRequestOperation(selroTo.Api.MetaType metaType, uint startItem, uint itemCount, uint hint, uint hint2, uint hint3, uint propertyMask, selroTo.Api.MetaType fromType) 
			: 
			base(OperationCode.DO_DATAREQUEST_EX, metaType, hint, hint2, hint3, propertyMask)
		{
			this.startItem = startItem;
			this.itemCount = itemCount;
            this.fromType = fromType;
		}		

		protected override void Output(Writer writer)
		{
			// This replaces the base Output entirely and does not call it. The order is start,
			// count, Hint1, Hint2, fromType, Hint3 and PropertyMask, with fromType placed between
			// the second and third hints.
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
			// The success flag is 16 bits wide, and any nonzero value counts as true. For example,
			// 1 and 2 both give true.
			result = (reader.ReadUInt16() != 0);
			if (result)
			{
				// The list read here replaces the metaObjects reference. On failure the list from
				// ExtendedOperation is kept, which is empty on a fresh instance.
				metaObjects = Helper.ReadMetaObjects(reader, this.MetaType, this.PropertyMask);
			}
		}

		public ArrayList MetaObjects
		{
			get
			{
				return metaObjects;
			}
		}
	}
}
