/*
 * Lists the members of a specific cube dimension subset, building each entry from the MemberInfo
 * loaded for it.
 */
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	class CubeDimensionSpecificSubsetMembers	:	CubeDimensionSubsetMembers<CubeDimensionSpecificSubset, CubeDimensionSpecificAliasGroups>
	{
		internal CubeDimensionSpecificSubsetMembers(CubeDimensionSpecificSubset subset, CubeDimensionSpecificAliasGroups ags) : base(subset, ags)
		{
		}

		protected override CubeMember	CreateObject(MemberInfo mbi)
		{
			// Each member is obtained from the subset's dimension instead of being constructed
			// here.
			return m_Subset.Dimension.EnsureMember(mbi);
		}
	}
}
