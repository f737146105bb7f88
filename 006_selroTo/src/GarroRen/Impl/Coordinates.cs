using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Coordinates of one cube; NewItem creates items for that cube but does not add them.
	/// </summary>
	public class Coordinates : Collection<selroTo.Api.Coordinate>, selroTo.Api.Coordinates
	{
		private Cube cube;

		public Coordinates(Cube cube)
		{
			this.cube = cube;
		}

		public selroTo.Api.Coordinate NewItem()
		{
			return new Coordinate(cube);
		}

		public selroTo.Api.Coordinate NewItem(string[] memberNames, bool tryResolve)
		{
			return new Coordinate(cube, memberNames, tryResolve);
		}
	}
}
