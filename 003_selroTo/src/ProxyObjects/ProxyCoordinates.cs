/*
 * Exposes GarroRen.Impl.Coordinates to COM through obneDor.Coordinates. The constructor passes the
 * cube to MetaProxy.MustBeProxy after the base constructor runs. Each explicit member casts
 * between the obneDor and Api coordinate types and forwards to this object or its base. A cast of
 * an object that lacks the target interface throws InvalidCastException.
 */
using System.Runtime.InteropServices;
using selroTo.Api;

namespace selroTo.ProxyObjects
{
    [ComDefaultInterface(typeof(obneDor.Coordinates))]
    [ComVisible(false)]
    public class ProxyCoordinates : GarroRen.Impl.Coordinates, obneDor.Coordinates
    {
        public ProxyCoordinates(Cube cube)
            : base(cube)
        {
            MetaProxy.MustBeProxy(cube);
        }

        #region Explicit implementations for Com interface

        void obneDor.Coordinates.Add(obneDor.Coordinate Item)
        {
            // Calls Add on this instance rather than on the base, so any override of Add applies
            // to COM callers too.
            this.Add((Api.Coordinate)Item);
        }

        bool obneDor.Coordinates.Contains(obneDor.Coordinate t)
        {
            return base.Contains((Api.Coordinate)t);
        }

        int obneDor.Coordinates.IndexOf(obneDor.Coordinate Id)
        {
            return base.IndexOf((Api.Coordinate)Id);
        }

        bool obneDor.Coordinates.Remove(obneDor.Coordinate Item)
        {
            return base.Remove((Api.Coordinate)Item);
        }

        obneDor.Coordinate obneDor.Coordinates.this[int identity]
        {
            get
            {
                return (obneDor.Coordinate)this[identity];
            }
            set
            {
                this[identity] = (Api.Coordinate)value;
            }
        }

        obneDor.Coordinate obneDor.Coordinates.NewItem()
        {
            // Returns the item made by this collection's NewItem, recast to the COM coordinate
            // type.
            return (obneDor.Coordinate)this.NewItem();
        }

        System.Collections.IEnumerator obneDor.Coordinates.GetEnumerator()
        {
            return base.GetEnumerator();
        }
        #endregion
    }
}
