using selroTo.Api;

namespace selroTo.ReportingObjects
{
	/// <summary>
	/// Represents the collection of report segments
	/// </summary>
	public class Segments : Collection<Segment>
	{
		public Segments() : base()
		{
		}
	}
}
