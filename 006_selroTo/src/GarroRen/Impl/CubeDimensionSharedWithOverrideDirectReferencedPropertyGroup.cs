namespace selroTo.GarroRen.Impl
{
	internal class CubeDimensionSharedWithOverrideDirectReferencedPropertyGroup
		: CubeDimensionSharedDirectPropertyGroup<CubeDimensionSharedWithOverride, CubeDimensionSharedWithOverrideDirectReferencedPropertyGroupProperties>
	{
		internal CubeDimensionSharedWithOverrideDirectReferencedPropertyGroup(CubeDimensionSharedWithOverride dim, selroTo.Api.PropertyGroup ref_pg)
			: base(dim, ref_pg) { m_Properties = new CubeDimensionSharedWithOverrideDirectReferencedPropertyGroupProperties(this); }
	}
}
