using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Plain list of fact data.
	/// </summary>
	public class FactDataArray : Collection<FactData>, selroTo.Api.FactDataArray
	{
		public FactDataArray() { }
	}
}
