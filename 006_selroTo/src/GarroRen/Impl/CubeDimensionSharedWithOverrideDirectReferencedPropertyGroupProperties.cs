namespace selroTo.GarroRen.Impl
{
	internal class CubeDimensionSharedWithOverrideDirectReferencedPropertyGroupProperties
		: CubeDimensionSharedDirectPropertyGroupProperties<CubeDimensionSharedWithOverride>
	{
		internal CubeDimensionSharedWithOverrideDirectReferencedPropertyGroupProperties(CubeDimensionSharedWithOverrideDirectReferencedPropertyGroup pg)
			: base(pg.Dimension, pg.ReferencedPropertyGroup.Properties) { }
	}
}
