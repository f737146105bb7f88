namespace selroTo.GarroRen.Impl
{
	internal class CubeDimensionSharedWithOverrideSpecificPropertyGroupProperties
		: CubeDimensionSpecificPropertyGroupProperties<CubeDimensionSharedWithOverride>
	{
		/// <summary>
		/// Adds no behaviour of its own; it only fixes the dimension type to the
		/// shared-with-override kind.
		/// </summary>
		internal CubeDimensionSharedWithOverrideSpecificPropertyGroupProperties(CubeDimensionSharedWithOverride d, Api.CubePropertyGroup pg)
			: base(d, pg) { }
	}
}
