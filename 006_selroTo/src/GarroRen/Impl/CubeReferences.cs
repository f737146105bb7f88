using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Plain list of cubes affected by a rebuild.
	/// </summary>
	public class CubeReferences : Collection<Cube>, selroTo.Api.CubeReferences
	{
		public CubeReferences()
		{
		}
	}
}
