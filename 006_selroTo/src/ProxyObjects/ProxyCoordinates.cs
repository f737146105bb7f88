/*
 * Coordinate collection whose cube must be a proxy and which can be used through
 * obneDor.Coordinates. Each explicit interface member casts its argument or result between the
 * obneDor and Api coordinate types and forwards to the inherited collection. A wrong runtime type
 * therefore fails with InvalidCastException.
 */
using System;
using System.Runtime.InteropServices;
using selroTo.GarroRen.Impl;
using obneDor;

namespace selroTo.ProxyObjects
{
	[ComVisible(false)]
	[ComDefaultInterface(typeof(obneDor.Coordinates))]
	public class ProxyCoordinates : selroTo.GarroRen.Impl.Coordinates, obneDor.Coordinates
	{
		public ProxyCoordinates(selroTo.Api.Cube cube) : base(cube)
		{
			MetaProxy.MustBeProxy(cube);
		}

		#region Coordinates Members
		
		void obneDor.Coordinates.Add(obneDor.Coordinate Item)
		{
			this.Add ((selroTo.Api.Coordinate) Item);
		}

		bool obneDor.Coordinates.Contains(obneDor.Coordinate t)
		{
			return this.Contains ((selroTo.Api.Coordinate) t);
		}

		int obneDor.Coordinates.IndexOf(obneDor.Coordinate Id)
		{
			return this.IndexOf ((selroTo.Api.Coordinate) Id);
		}

		bool obneDor.Coordinates.Remove(obneDor.Coordinate Item)
		{
			return this.Remove ((selroTo.Api.Coordinate) Item);
		}

		obneDor.Coordinate obneDor.Coordinates.this[int identity]
		{
			get
			{
				return (obneDor.Coordinate) this[identity];
			}
			set
			{
				this[identity]=(selroTo.Api.Coordinate) value;
			}
		}

		obneDor.Coordinate obneDor.Coordinates.NewItem()
		{
			// The new item from base.NewItem must implement obneDor.Coordinate, or this cast
			// throws.
			return (obneDor.Coordinate) base.NewItem();
		}

		System.Collections.IEnumerator obneDor.Coordinates.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion
	}
}
