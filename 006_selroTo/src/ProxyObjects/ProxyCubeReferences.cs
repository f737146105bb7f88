/*
 * Cube list that rejects non-proxy cubes on both Add and indexed assignment. Its
 * obneDor.CubeReferences members cast their arguments and call these same overrides. Cubes added
 * through the interface therefore pass the MustBeProxy check too.
 */
using System.Runtime.InteropServices;
using selroTo.GarroRen.Impl;
using obneDor;

namespace selroTo.ProxyObjects
{
	[ComVisible(true)]
	[ComDefaultInterface(typeof(obneDor.CubeReferences))]
	public class ProxyCubeReferences : selroTo.GarroRen.Impl.CubeReferences, obneDor.CubeReferences
	{
		public override void Add(selroTo.Api.Cube item)
		{
			MetaProxy.MustBeProxy(item);
			base.Add(item);
		}

		public override selroTo.Api.Cube this[int index]
		{
			set
			{
				// Unlike ProxyCoordinate's indexer, null is not exempted here; it is passed
				// straight to MustBeProxy.
				MetaProxy.MustBeProxy(value);
				base[index]=value;
			}
			get
			{
				return base[index];
			}
		}

		#region CubeReferences Members

		void obneDor.CubeReferences.Add(obneDor._Cube Item)
		{
			// Goes through the overriding Add, so the proxy check runs here as well.
			this.Add((selroTo.Api.Cube) Item);
		}

		bool obneDor.CubeReferences.Contains(obneDor._Cube t)
		{
			return this.Contains((selroTo.Api.Cube) t);
		}

		int obneDor.CubeReferences.IndexOf(obneDor._Cube Id)
		{
			return this.IndexOf((selroTo.Api.Cube) Id);
		}

		bool obneDor.CubeReferences.Remove(obneDor._Cube Item)
		{
			return this.Remove((selroTo.Api.Cube) Item);
		}

		obneDor._Cube obneDor.CubeReferences.this[int index]
		{
			get
			{
				return (obneDor._Cube) this[index];
			}
			set
			{
				this[index]=(selroTo.Api.Cube) value;
			}
		}

		System.Collections.IEnumerator obneDor.CubeReferences.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion
	}
}
