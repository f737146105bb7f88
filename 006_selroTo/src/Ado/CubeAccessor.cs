/*
 * Resolves Analysis Management Objects by name at construction and exposes each result as a
 * readonly field. CubeAccessor finds a cube in a database, CubeDimensionAccessor also finds a
 * dimension inside that cube, and DimensionAccessor finds a database-level dimension. Each lookup
 * uses IndexOfName followed by the collection indexer.
 */
namespace selroTo.Ado
{
	class CubeAccessor
	{
		public readonly Microsoft.AnalysisServices.Cube Cube;

		public CubeAccessor(
			Microsoft.AnalysisServices.Database amo_Database, string cubeName)
		{
			Microsoft.AnalysisServices.CubeCollection cubes = amo_Database.Cubes;
			// The position returned by IndexOfName is used directly as the index; no presence
			// check is made first.
			Cube = cubes[cubes.IndexOfName(cubeName)];
		}
	}

	class CubeDimensionAccessor : CubeAccessor
	{
		public readonly Microsoft.AnalysisServices.CubeDimension CubeDimension;

		public CubeDimensionAccessor(
						Microsoft.AnalysisServices.Database amo_Database,
						string cubeName, string dimensionName)
			: base(amo_Database, cubeName)
		{
			Microsoft.AnalysisServices.CubeCollection cubes = amo_Database.Cubes;
			Microsoft.AnalysisServices.Cube cube = cubes[cubes.IndexOfName(cubeName)];
			Microsoft.AnalysisServices.CubeDimensionCollection dims = cube.Dimensions;
			// The dimension name is searched among the cube's dimensions, not among the
			// database-level dimensions used by DimensionAccessor.
			CubeDimension = dims[dims.IndexOfName(dimensionName)];
		}
	}

	class DimensionAccessor
	{
		public readonly Microsoft.AnalysisServices.Dimension Dimension;

		public DimensionAccessor(
			Microsoft.AnalysisServices.Database amo_Database, string dimensionName)
		{
			Microsoft.AnalysisServices.DimensionCollection dims = amo_Database.Dimensions;
			Dimension = dims[dims.IndexOfName(dimensionName)];
		}
	}
}
