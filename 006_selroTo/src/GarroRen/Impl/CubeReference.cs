using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Selection of a cube together with the chosen subset of its dimensions.
	/// </summary>
	public class CubeReference : selroTo.Api.CubeReference
	{
		protected Cube cube;
		/// <summary>
		/// Выбранные измерения куба
		/// </summary>
		protected DimensionsReferences dims = null;

		/// <summary>
		/// Выбранные измерения куба
		/// </summary>
		public selroTo.Api.DimensionsReferences Dimensions { get { return dims; } }

		public Cube Cube { get { return cube; } }

		/// <summary>
		/// Leaves both cube and dimensions null; only the other constructor creates the dimension
		/// collection.
		/// </summary>
		internal CubeReference() { }

		internal CubeReference(Cube cube)
		{
			this.cube = cube;
			this.dims = new DimensionsReferences(cube);
		}
	}
}
