using selroTo.Api;
using Microsoft.AnalysisServices.AdomdClient;

namespace selroTo.GarroRen.Impl
{
	internal class CubeDimensionSpecificSubset : CubeSubset<CubeDimensionSpecific, CubeDimensionSpecificSubsetMembers>
	{
		public CubeDimensionSpecificSubset(CubeDimensionSpecific dimension, CubeDimensionSpecificAliasGroups ags, Identity i)
			: base(dimension, i)
		{ m_Members = new CubeDimensionSpecificSubsetMembers(this, ags); }
	}


	internal class CubeDimensionSharedWithOverrideSubset : CubeSubset<CubeDimensionSharedWithOverride, CubeDimensionSharedWithOverrideSubsetMembers>
	{
		public CubeDimensionSharedWithOverrideSubset(CubeDimensionSharedWithOverride dimension, CubeDimensionSharedWithOverrideAliasGroups ags, Identity i)
			: base(dimension, i)
		{ m_Members = new CubeDimensionSharedWithOverrideSubsetMembers(this, ags); }
	}
}
