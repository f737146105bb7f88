using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	internal abstract partial class CubeDimensionSpecificAliasGroupAliases<D>
	{
		/// <summary>
		/// The aliases of one alias group of a cube dimension, keyed second by member id.
		/// </summary>
		internal CubeDimensionSpecificAliasGroupAliases(D dimension, CubeAliasGroup aliasGroup)
			: base(dimension.Connection, MemberId)
		{
			m_Dimension = dimension;
			m_AliasGroup = aliasGroup;
		}
	}
}
