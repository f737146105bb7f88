/*
 * Holds the dimension references of one cube, exposed to COM through obneDor.DimensionsReferences.
 * Add creates the reference itself, so callers pass dimensions, not references. The COM indexer is
 * read-only. get_ItemById gives COM access to the base lookup by Id string.
 */
using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
	[ComDefaultInterface(typeof(obneDor.DimensionsReferences))]
	[ComVisible(true)]
	public class ProxyDimensionsReferences : GarroRen.Impl.DimensionsReferences, obneDor.DimensionsReferences
	{
		public ProxyDimensionsReferences(Api.Cube cube)
			: base(cube)
		{
			MetaProxy.MustBeProxy(cube);
		}

		/// <summary>
		/// Accepts only a dimension whose Id is present in the owning cube's Dimensions. Otherwise
		/// it throws garroRenException with the key "exAbsetDimRef" and adds nothing. On success it
		/// returns the new reference that it stored.
		/// </summary>
		public override Api.DimensionReference Add(Api.Dimension dim)
		{
			MetaProxy.MustBeProxy(dim);

			// Разрешаем включить только относительные размерности куба
			if (this.cube.Dimensions.Contains(dim.Id))
			{
				ProxyDimensionReference dimRef = new ProxyDimensionReference(dim);
				base.Add(dimRef);
				return dimRef;
			}
			else
				throw new GarroRen.garroRenException("exAbsetDimRef");
		}

        #region Explicit obneDor implementations

        bool obneDor.DimensionsReferences.Contains(obneDor.DimensionReference t)
        {
            return base.Contains((Api.DimensionReference)t);
        }

        int obneDor.DimensionsReferences.IndexOf(obneDor.DimensionReference Id)
        {
            return base.IndexOf((Api.DimensionReference)Id);
        }

        obneDor.DimensionReference obneDor.DimensionsReferences.this[int index]
        {
            get
            {
                return (obneDor.DimensionReference)base[index];
            }
        }

        /// <summary>
        /// Looks up by Id through the string indexer and casts the result to the COM reference
        /// type.
        /// </summary>
        public obneDor.DimensionReference get_ItemById(string Id)
        {
            return (obneDor.DimensionReference)this[Id];
        }

        System.Collections.IEnumerator obneDor.DimensionsReferences.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        #endregion
    }
}
