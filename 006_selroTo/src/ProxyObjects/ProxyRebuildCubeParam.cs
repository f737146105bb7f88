/*
 * Rebuild parameters whose cube list is a ProxyCubeReferences, so every cube added must pass the
 * proxy check. The Api and obneDor views share one list.
 */
using System.Runtime.InteropServices;
using obneDor;

namespace selroTo.ProxyObjects
{
	[ComVisible(true)]
	[ComDefaultInterface(typeof(RebuildCubeInfo))]
	public class ProxyRebuildCubeParam : selroTo.GarroRen.Impl.RebuildCubeInfo, obneDor.RebuildCubeInfo
	{
		#region RebuildCubeInfo Members

		/// <summary>
		/// Created with the object; both Cubes properties return this one list, so changes through
		/// either view are shared.
		/// </summary>
		private ProxyCubeReferences cubeRefs = new selroTo.ProxyObjects.ProxyCubeReferences();
		public override selroTo.Api.CubeReferences Cubes
		{
			get
			{
				return cubeRefs;
			}
		}

		obneDor.CubeReferences obneDor.RebuildCubeInfo.Cubes
		{
			get
			{
				return cubeRefs;
			}
		}

		#endregion
	}
}
