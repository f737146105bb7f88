/*
 * Asks whether one member is a child of another in a named dimension. Output writes the dimension,
 * parent and child names, and Input turns a 16-bit reply into the boolean Result.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
namespace selroTo.Tcp.Operations
{
	/// <summary>
	/// Summary description for OlapIsChildOfOperation.
	/// </summary>
	public class OlapIsChildOfOperation : Operation
	{
		private readonly string		dimensionName;
		private readonly string		parentName;
		private readonly string		childName;
		private bool				result;
		public OlapIsChildOfOperation(string dimensionName, string parentName, string childName)
			: base(OperationCode.DO_OLAPISCHILDOF)
		{
			this.dimensionName = dimensionName;
			this.parentName = parentName;
			this.childName = childName;			
		}
		protected override void Output(Writer writer)
		{
			// The dimension, parent and child order is the request layout. Swapping parent and
			// child would ask the reverse question.
			writer.Write(this.dimensionName);
			writer.Write(this.parentName);
			writer.Write(this.childName);			
		}

		protected override void Input(Reader reader)
		{
			ushort isChild	= reader.ReadUInt16();			
			// Any nonzero value means true. For example, both 1 and 2 give true, and only 0 gives
			// false.
			result			= (isChild != 0);
		}

		public bool Result
		{
			get
			{
				return result;
			}
		}		
	}
}
