/*
 * Exposes GarroRen.Impl.Coordinate to COM through obneDor.Coordinate. Both constructors run the
 * base constructor first and then pass the cube to MetaProxy.MustBeProxy. The indexer setter sends
 * each non-null member through the same call before storing it. Each explicit COM member casts its
 * obneDor argument to the matching Api type and forwards it. A cast of an object that lacks the
 * target interface throws InvalidCastException.
 */
using System.Runtime.InteropServices;
using selroTo.Api;

namespace selroTo.ProxyObjects
{
	[ComVisible(false)]
	[ComDefaultInterface(typeof(obneDor.Coordinate))]
	public class ProxyCoordinate : GarroRen.Impl.Coordinate, obneDor.Coordinate
	{
		public ProxyCoordinate(Cube cube)
			: base(cube)
		{
			MetaProxy.MustBeProxy(cube);
		}

		public ProxyCoordinate(Cube cube, string[] memberNames, bool tryResolve)
			: base(cube, memberNames, tryResolve)
		{
			MetaProxy.MustBeProxy(cube);
		}

		// ---------------- Extended indexer
		public override Api.CubeMember this[int index]
		{
			get { return base[index]; }
			set
			{
				// Null skips the check and is passed straight to the base indexer.
				if (value != null)
					MetaProxy.MustBeProxy(value);
				base[index] = value;
			}
		}

        #region Explicit implementations for Com interface

        obneDor._Cube obneDor.Coordinate.Cube
        {
            get
            {
                return (obneDor._Cube)(this.Cube);
            }
        }

        bool obneDor.Coordinate.Contains(obneDor._CubeMember t)
        {
            return base.Contains((Api.CubeMember)t);
        }

        int obneDor.Coordinate.IndexOf(obneDor._CubeMember Item)
        {
            return base.IndexOf((Api.CubeMember)Item);
        }

        void obneDor.Coordinate.Resolve(obneDor._CubeDimension dim, string memberNameOrAlias)
        {
            this.Resolve((CubeDimension)dim, memberNameOrAlias);
        }

        bool obneDor.Coordinate.TryResolve(obneDor._CubeDimension dim, string memberNameOrAlias)
        {
            return this.TryResolve((CubeDimension)dim, memberNameOrAlias);
        }

        obneDor._CubeMember obneDor.Coordinate.this[int identity]
        {
            get
            {
                // Goes through this class's indexer, so the COM setter also gets the member check.
                return (obneDor._CubeMember)this[identity];
            }
            set
            {
                this[identity] = (CubeMember)value;
            }
        }

        System.Collections.IEnumerator obneDor.Coordinate.GetEnumerator()
        {
            return base.GetEnumerator();
        }
        #endregion
    }
}
