using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Plain list of drill-through records.
	/// </summary>
	public class DrillThroughRecords : Collection<selroTo.Api.DrillThroughRecord>, selroTo.Api.DrillThroughRecords
	{
		public DrillThroughRecords()
		{
		}
	}
}
