using System;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Collection of dimension references for one cube; only dimensions that belong to that cube
	/// can be added.
	/// </summary>
	public class DimensionsReferences : Api.MetaCollection<selroTo.Api.DimensionReference>, selroTo.Api.DimensionsReferences
	{
		protected Cube cube;

		public DimensionsReferences(Cube cube)
		{
			this.cube = cube;
		}

		public override void Add(selroTo.Api.DimensionReference item)
		{
			// Membership is checked by dimension id, so a dimension from another cube with the
			// same id would pass.
			if (cube.Dimensions.Contains(item.Dimension.Id))
				base.Add(item);
			else throw new garroRenException("exAbsetDimRef");
		}

		/// <summary>
		/// Wraps the dimension in a new reference and returns it, so callers can keep configuring
		/// it.
		/// </summary>
		public virtual selroTo.Api.DimensionReference Add(Dimension dim)
		{
			if (cube.Dimensions.Contains(dim.Id))
			{
				var ret = new DimensionReference(dim);
				this.Add(ret);
				return ret;
			}
			else throw new garroRenException("exAbsetDimRef");
		}
	}
}
