/*
 * Dimension reference list for a proxy cube that also serves obneDor.DimensionsReferences. Add
 * creates each reference itself from a proxy dimension. The interface members and get_ItemById
 * read the inherited list by index or Id and cast the result.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using selroTo.Api;
using selroTo.GarroRen.Impl;
using obneDor;

namespace selroTo.ProxyObjects
{
	[ComVisible(true)]
	[ComDefaultInterface(typeof(obneDor.DimensionsReferences))]
	public class ProxyDimensionsReferences : selroTo.GarroRen.Impl.DimensionsReferences, obneDor.DimensionsReferences
	{
		public ProxyDimensionsReferences(selroTo.Api.Cube cube) : base(cube)
		{
			MetaProxy.MustBeProxy(cube);
		}

		/// <summary>
		/// Accepts a dimension only if it is a proxy and the cube has a dimension with the same Id.
		/// The dimension is wrapped in a new ProxyDimensionReference, added, and returned.
		/// Otherwise garroRenException is thrown with key "exAbsetDimRef" and nothing is added.
		/// </summary>
		public override selroTo.Api.DimensionReference Add(selroTo.Api.Dimension dim)
		{
			MetaProxy.MustBeProxy(dim);
			if (cube.Dimensions.Contains(dim.Id))
			{
				ProxyDimensionReference dimRef = new ProxyDimensionReference(dim);
				base.Add(dimRef);
				return dimRef;
			}
			throw new selroTo.GarroRen.garroRenException("exAbsetDimRef");
		}
		#region DimensionsReferences Members

		bool obneDor.DimensionsReferences.Contains(obneDor.DimensionReference t)
		{
			return Contains((selroTo.Api.DimensionReference) t);
		}

		int obneDor.DimensionsReferences.IndexOf(obneDor.DimensionReference Id)
		{
			return base.IndexOf((selroTo.Api.DimensionReference) Id);
		}

		obneDor.DimensionReference obneDor.DimensionsReferences.this[int index]
		{
			get
			{
				return (obneDor.DimensionReference) base[index];
			}
		}

		/// <summary>
		/// Public so it can be called by name; it looks up by Id through the inherited string
		/// indexer and casts to the obneDor type.
		/// </summary>
		public obneDor.DimensionReference get_ItemById(string Id)
		{
			return (obneDor.DimensionReference) base[Id];
		}
		System.Collections.IEnumerator obneDor.DimensionsReferences.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion
	}
}
