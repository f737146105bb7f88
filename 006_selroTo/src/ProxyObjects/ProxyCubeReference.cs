/*
 * Cube reference built only from a proxy cube, with obneDor-typed views of its cube and
 * dimensions.
 */
using System.Runtime.InteropServices;
using obneDor;

namespace selroTo.ProxyObjects
{
	[ComVisible(true)]
	[ComDefaultInterface(typeof(CubeReference))]
	public class ProxyCubeReference : selroTo.GarroRen.Impl.CubeReference, obneDor.CubeReference
	{
		public ProxyCubeReference(selroTo.Api.Cube cube)
		{
			MetaProxy.MustBeProxy(cube);
			this.cube = cube;
			// The dimension list is a ProxyDimensionsReferences, which implements
			// obneDor.DimensionsReferences as the cast below requires.
			dims = new ProxyDimensionsReferences(cube);
		}
		#region CubeReference Members

		_Cube obneDor.CubeReference.Cube
		{
			get
			{
				return (_Cube) Cube;
			}
		}

		DimensionsReferences obneDor.CubeReference.Dimensions
		{
			get
			{
				return (DimensionsReferences) Dimensions;
			}
		}

		#endregion
	}
}
