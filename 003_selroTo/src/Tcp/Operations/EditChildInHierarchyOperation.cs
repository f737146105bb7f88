/*
 * Sends one hierarchy edit, described by a MetaOperation and a HierarchyOperation together with
 * the dimension id, parent, child, an "after" name and a weight, and keeps the OperationResult.
 * The constructor stores all seven values, Output writes them in declaration order, and Input
 * reads the result.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
namespace selroTo.Tcp.Operations
{
	/// <summary>
	/// Summary description for EditChildInHierarchyOperation.
	/// </summary>
	public class EditChildInHierarchyOperation : Operation
	{
		private readonly MetaOperation operation;
		private readonly HierarchyOperation hierarchyOperation;
		private readonly uint dimensionId;
		private readonly string parentName;
		private readonly string childName;
		private readonly string after;
		private readonly double weight;
		private OperationResult result;

		public EditChildInHierarchyOperation(MetaOperation operation, HierarchyOperation hierarchyOperation, uint dimensionId, string parentName, string childName, string after, double weight) : base(OperationCode.DO_EDITCHILDINHIEARCHY)
		{
			this.operation = operation;
			this.hierarchyOperation = hierarchyOperation;
			this.dimensionId = dimensionId;
			this.parentName = parentName;
			this.childName = childName;
			this.after = after;
			this.weight = weight;		
		}

		protected override void Output(Writer writer)
		{
			// The two operation selectors go first, then the dimension id, then the three names,
			// and the weight last. Reordering these calls changes the request layout.
			writer.Write(this.operation);
			writer.Write(this.hierarchyOperation);
			writer.Write(this.dimensionId);
			writer.Write(this.parentName);
			writer.Write(this.childName);
			writer.Write(this.after);
			// The weight is sent as a double and is not checked here, so any value, including zero
			// or a negative one, is passed through.
			writer.Write(this.weight);
		}

		protected override void Input(Reader reader)
		{
			// The reply holds only the OperationResult, and the Result property returns it.
			this.result  = reader.ReadOperationResult();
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
