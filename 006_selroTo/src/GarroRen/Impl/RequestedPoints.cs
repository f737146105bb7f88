using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Plain list of requested points of a drill-through result.
	/// </summary>
	public class RequestedPoints : Collection<selroTo.Api.RequestedPoint>, selroTo.Api.RequestedPoints
	{
		public RequestedPoints()
		{
		}
	}
}
