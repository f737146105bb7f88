using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Plain list of field and value pairs for one drill-through record.
	/// </summary>
	public class DrillThroughDetails : Collection<selroTo.Api.DrillThroughDetail>, selroTo.Api.DrillThroughDetails
	{
		public DrillThroughDetails()
		{
		}
	}
}
