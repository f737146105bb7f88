namespace selroTo.GarroRen.Impl
{
	internal class CubeDimensionSharedWithOverridePropertyGroup
		: CubeDimensionSpecificPropertyGroup<CubeDimensionSharedWithOverride, CubeDimensionSharedWithOverrideSpecificPropertyGroupProperties>
	{
		/// <summary>
		/// The referenced group argument is ignored, so this group keeps its own specific
		/// properties and does not read through to the reference.
		/// </summary>
		internal CubeDimensionSharedWithOverridePropertyGroup(CubeDimensionSharedWithOverride dim, PropertyGroupInfo pgi, selroTo.Api.PropertyGroup ref_pg)
			: base(dim, pgi) { m_Properties = new CubeDimensionSharedWithOverrideSpecificPropertyGroupProperties(dim, this); }
	}
}
