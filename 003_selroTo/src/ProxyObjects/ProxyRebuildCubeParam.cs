/*
 * Supplies rebuild parameters whose cube list is a ProxyCubeReferences created with the object.
 * The Api property and the COM property return the same instance, so cubes added through either
 * side are visible through both.
 */
using selroTo.Api;
using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
    [ComVisible(true)]
    [ComDefaultInterface(typeof(obneDor.RebuildCubeInfo))]
    public class ProxyRebuildCubeParam : GarroRen.Impl.RebuildCubeInfo, obneDor.RebuildCubeInfo
    {
        private ProxyCubeReferences cubeRefs = new ProxyCubeReferences();

        public override CubeReferences Cubes
        {
            get
            {
                return this.cubeRefs;
            }
        }

        #region Explicit implementations for Com interface

        obneDor.CubeReferences obneDor.RebuildCubeInfo.Cubes
        {
            get
            {
                return this.cubeRefs;
            }
        }
        
        #endregion
    }
}
