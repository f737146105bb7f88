using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// One field and value of a drill-through record; Dimension tells dimension fields from other
	/// fields.
	/// </summary>
	public class DrillThroughDetail : selroTo.Api.DrillThroughDetail
	{
		private bool dimension;
		private string field = string.Empty;
		private string val = string.Empty;

		public DrillThroughDetail() { }

		#region DrillThroughDetail Members

		public bool Dimension
		{
			get { return dimension; }
			set { dimension = value; }
		}

		public string Field
		{
			get { return field; }
			set { field = value; }
		}

		public string Val
		{
			get { return val; }
			set { val = value; }
		}

		#endregion
	}
}
