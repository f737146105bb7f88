/*
 * Pages through the members of a subset. It sends the dimension, slice and subset ids plus a start
 * item and an item count. It then reads a success boolean and, only on success, a list of member
 * meta objects through Helper.ReadMetaObjects.
 */
using selroTo.Tcp.RW;

using selroTo.Api;

using selroTo.Tcp.DTO;

using System.Collections;


namespace selroTo.Tcp.Operations
{
	public class SubsetMembersOperation : Operation
	{
		private readonly uint dimensionId;
		private readonly uint sliceId;
		private readonly uint subsetId;
		private readonly uint startItem;
		private readonly uint itemCount;
		private bool result;
		/// <summary>
		/// Starts as an empty list, so Members is an empty list when Result is false.
		/// </summary>
		ArrayList members = new ArrayList();
		public SubsetMembersOperation(uint dimensionId, uint sliceId, uint subsetId, uint startItem, uint itemCount) : base(OperationCode.DO_SUBSETMEMBERS)
		{
			this.dimensionId = dimensionId;
			this.sliceId = sliceId;
			this.subsetId = subsetId;
			this.startItem = startItem;
			this.itemCount = itemCount;
		}

		protected override void Output(Writer writer)
		{
			writer.Write(dimensionId);
			writer.Write(sliceId);
			writer.Write(subsetId);
			writer.Write(startItem);
			writer.Write(itemCount);
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadBoolean();
			if(result)
			{
				members = Helper.ReadMetaObjects(reader,MetaType.Member);
			}
		}

		public bool Result
		{
			get
			{
				return result;
			}
		}

		public ArrayList Members
		{
			get
			{
				return members;
			}
		}
	}
}
