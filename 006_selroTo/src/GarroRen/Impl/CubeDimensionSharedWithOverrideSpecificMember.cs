/*
 * Represents a member of a CubeDimensionSharedWithOverride built from its MemberInfo, with a
 * children collection that resolves through the cube's alias groups. Its parents are found by
 * HierarchyMemberFinder over the dimension, starting from this member itself.
 */
using selroTo.Api;
using selroTo.ProxyObjects;
using selroTo.Arrays;

namespace selroTo.GarroRen.Impl
{
	class CubeDimensionSharedWithOverrideSpecificMember  : CubeMember<CubeDimensionSharedWithOverride, CubeDimensionSharedWithOverrideSpecificChildrenMembers>
	{
		public CubeDimensionSharedWithOverrideSpecificMember(CubeDimensionSharedWithOverride dimension, CubeDimensionSharedWithOverrideAliasGroups ags, MemberInfo mbi)
			: base(dimension, mbi)
		{
			m_Children			= new CubeDimensionSharedWithOverrideSpecificChildrenMembers(this, ags);
		}


		public override selroTo.Api.CubeMembersArray Parents
		{
			get
			{
				// m_parents is passed by ref so the finder can fill or replace the cached array
				// before it is returned.
				HierarchyMemberFinder.Parents(m_Dimension, this, ref m_parents);

				return	m_parents;
			}
		}



		public override Api.CubeMember Parent
		{
			get
			{
				return m_parent;
			}
		}



		private Api.CubeMember m_parent;
		private selroTo.Arrays.CubeMembersArray	m_parents;
	}
}
