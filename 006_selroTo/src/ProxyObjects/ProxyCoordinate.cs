/*
 * Coordinate that accepts only proxy objects and can also be reached through the
 * obneDor.Coordinate interface. Both constructors check the cube with MetaProxy.MustBeProxy. The
 * indexer setter checks each non-null member the same way. The explicit interface members cast
 * between obneDor and Api types and forward to the inherited implementation.
 */
using System;
using System.Runtime.InteropServices;
using selroTo.GarroRen.Impl;
using obneDor;

namespace selroTo.ProxyObjects
{
	[ComVisible(false)]
	[ComDefaultInterface(typeof(obneDor.Coordinate))]
	public class ProxyCoordinate : selroTo.GarroRen.Impl.Coordinate, obneDor.Coordinate
	{
		public ProxyCoordinate(selroTo.Api.Cube cube) : base(cube)
		{
			MetaProxy.MustBeProxy(cube);
		}

		public ProxyCoordinate(selroTo.Api.Cube cube, string[] memberNames, bool tryResolve) :base(cube,  memberNames, tryResolve)
		{
			MetaProxy.MustBeProxy(cube);
		}

		public override selroTo.Api.CubeMember this[int index]
		{
			set
			{
				// Null may be stored without the proxy check; any other member must be a proxy.
				if(value!= null)
				{
					MetaProxy.MustBeProxy(value);
				}
				base[index]=value;
			}
			get
			{
				return base[index];
			}
		}
		#region Coordinate Members

		_Cube obneDor.Coordinate.Cube
		{
			get
			{
				return (_Cube) this.Cube;
			}
		}

		bool obneDor.Coordinate.Contains(_CubeMember t)
		{
			return this.Contains((selroTo.Api.CubeMember) t);
		}

		int obneDor.Coordinate.IndexOf(_CubeMember Item)
		{
			return this.IndexOf((selroTo.Api.CubeMember) Item);
		}

		void obneDor.Coordinate.Resolve(_CubeDimension dim, string memberNameOrAlias)
		{
			this.Resolve ((selroTo.Api.CubeDimension) dim, memberNameOrAlias);
		}

		bool obneDor.Coordinate.TryResolve(_CubeDimension dim, string memberNameOrAlias)
		{
			return this.TryResolve ((selroTo.Api.CubeDimension) dim, memberNameOrAlias);
		}

		_CubeMember obneDor.Coordinate.this[int identity]
		{
			get
			{
				// A direct cast throws InvalidCastException if the stored member does not
				// implement _CubeMember.
				return (_CubeMember) this[identity];
			}
			set
			{
				// Goes through the overridden indexer above, so the proxy check also applies to
				// values set through the interface.
				this[identity]=(selroTo.Api.CubeMember) value;
			}
		}

		System.Collections.IEnumerator obneDor.Coordinate.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion
	}
}
