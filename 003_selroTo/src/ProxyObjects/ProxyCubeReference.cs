/*
 * Wraps one cube for COM. The constructor passes the cube to MetaProxy.MustBeProxy and then fills
 * the inherited cube and dims fields.
 */
using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
	[ComDefaultInterface(typeof(obneDor.CubeReference))]
	[ComVisible(true)]
	public class ProxyCubeReference : GarroRen.Impl.CubeReference, obneDor.CubeReference
	{
		public ProxyCubeReference(Api.Cube cube)
		{
			MetaProxy.MustBeProxy(cube);

			this.cube = cube;
			// The dimension list is a ProxyDimensionsReferences, so dimensions added through this
			// reference go through its Id check.
			this.dims = new ProxyDimensionsReferences(cube);
		}

        #region Explicit implementations for Com interface

        obneDor._Cube obneDor.CubeReference.Cube
        {
            get
            {
                return (obneDor._Cube)(this.Cube);
            }
        }

        obneDor.DimensionsReferences obneDor.CubeReference.Dimensions
        {
            get
            {
                return (obneDor.DimensionsReferences)(this.Dimensions);
            }
        }

        #endregion
    }
}
