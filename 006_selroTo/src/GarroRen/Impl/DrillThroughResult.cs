using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Result of a drill-through on one cube: the dimensions it covers and the points asked for.
	/// </summary>
	public class DrillThroughResult : selroTo.Api.DrillThroughResult
	{
		private Cube cube;
		private Arrays.CubeDimensionsArray dimArray = new selroTo.Arrays.CubeDimensionsArray();
		private RequestedPoints reqPoints = new RequestedPoints();

		public DrillThroughResult(Cube cube)
		{
			this.cube = cube;
		}

		#region DrillThroughResult Members

		selroTo.Api.RequestedPoints selroTo.Api.DrillThroughResult.RequestedPoints { get { return this.RequestedPoints; } }

		public RequestedPoints RequestedPoints { get { return reqPoints; } }
 
		public Cube Cube { get { return cube; } }

		public selroTo.Api.CubeDimensionsArray Dimensions { get { return dimArray; } }

		#endregion

		#region Transforming directly transferred server data into descriptive objects

		/// <summary>
		/// Rebuilds the dimension list from server ids in the given order; unknown ids are dropped,
		/// so the list can be shorter than ids.
		/// </summary>
		internal void AddDimensionsByIDs(uint[] ids)
		{
			dimArray.Clear();
			foreach (var id in ids)
				foreach (var dim in cube.Dimensions)
					if ((int)id == ((InternalObject)dim).InternalId)
					{
						dimArray.Add(dim);
						break;
					}
		}

		#endregion
	}
}
