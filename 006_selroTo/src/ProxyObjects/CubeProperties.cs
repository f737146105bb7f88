/*
 * Exposes a wrapped cube property collection to COM clients and to the general Properties API,
 * handing out CubeProperty proxies that carry the owning dimension and group. Lookups, adds and
 * removals made through the obneDor interface are cast to the selroTo.Api item type and routed to
 * the inherited CubeProxyMetaCollection members. The dimension and group given to the constructor
 * are stored so that CreateProxyItem can pass them to each new item. Subscriptions of the COM
 * handler type go through the inherited Bind/Revoke helpers. A nested Thunk converts each event's
 * array to the COM array type before calling the subscriber.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;
using System.Resources;
using selroTo.Api;

namespace selroTo.ProxyObjects
{
	[ComDefaultInterface(typeof(obneDor._CubeProperties))]
	[ComSourceInterfaces(typeof(obneDor._CubePropertiesEvents))]
	[ComVisible(true)]
	public class CubeProperties : 
    CubeProxyMetaCollection<CubeProperty,
    Arrays.CubePropertiesArray,
    selroTo.Api.CubeProperties,
    selroTo.Api.CubePropertiesArray,
    obneDor.NotifyCubePropertiesCollectionHandler,
    selroTo.Api.CubeProperty,
    selroTo.Api.Property>,
    selroTo.Api.CubeProperties,
    selroTo.Api.Properties,
    obneDor._CubeProperties
	{
		#region Privates
		/// <summary>
		/// Group and dimension given at construction; they are passed unchanged into every
		/// CubeProperty built by CreateProxyItem.
		/// </summary>
		CubePropertyGroup propGroup;
		CubeDimension dimension;
		#endregion
		public CubeProperties(CubeDimension dimension, CubePropertyGroup propGroup, selroTo.Api.CubeProperties wrappedCubeProperties) : base(wrappedCubeProperties)
		{
			this.dimension = dimension;
			this.propGroup = propGroup;
		}
		#region IProx_ApiCubeProperties Members
		/// <summary>
		/// Re-declared with the cube-specific type so code in this assembly can read or replace the
		/// wrapped collection without casting; CubePropertyGroup.Properties reassigns it on every
		/// read.
		/// </summary>
		internal new selroTo.Api.CubeProperties WrappedObject
		{
			get
			{
				return base.WrappedObject;
			}
			set
			{
				base.WrappedObject = value;
			}
		}
		/// <summary>
		/// Looks the member id up with TryGetValue and returns null instead of throwing when no
		/// property is found for it.
		/// </summary>
		public selroTo.Api.CubeProperty MemberToProperty( string strMemberId)
		{
			selroTo.Api.CubeProperty stemp;
			if(TryGetValue(strMemberId, out stemp ))
				return stemp;
			else
				return null;
		}
		/// <summary>
		/// Lets callers holding the general Properties interface use the same lookup, getting the
		/// CubeProperty back as its base Property type.
		/// </summary>
		selroTo.Api.Property selroTo.Api.Properties.MemberToProperty(string strMemberId)
		{
			return MemberToProperty(strMemberId);
		}
		/// <summary>
		/// Always throws NotImplementedException, so a property cannot be created through this
		/// collection whatever the arguments.
		/// </summary>
		public selroTo.Api.Property NewItem(selroTo.Api.Member member, string value)
		{
			throw new NotImplementedException("Use the same method in the global properties");
		}
		#endregion

		#region IProx_ApiCubeProperties Members


		bool obneDor._CubeProperties.ContainsItem(obneDor._CubeProperty t)
		{
			return this.Contains((selroTo.Api.CubeProperty)t);
		}

		int obneDor._CubeProperties.IndexOfItem(obneDor._CubeProperty t)
		{
			return this.IndexOf((selroTo.Api.CubeProperty)t);
		}

		obneDor._CubeProperty obneDor._CubeProperties.ItemEx(string Id, out int idx)
		{
			return (obneDor._CubeProperty)ItemEx(Id, out idx);
		}

		/// <summary>
		/// Casts the out value whatever the lookup returned, so the COM caller gets the same
		/// success flag and out value as the typed TryGetValue.
		/// </summary>
		bool obneDor._CubeProperties.TryGetValue(string Id, out obneDor._CubeProperty t)
		{
			selroTo.Api.CubeProperty tt;
			bool b = TryGetValue(Id, out tt);
			t = (obneDor._CubeProperty)tt;
			return b;
		}
		obneDor._CubeProperty obneDor._CubeProperties.get_ItemById(string Id)
		{
			return (obneDor._CubeProperty)this[Id];
		}
		obneDor._CubeProperty obneDor._CubeProperties.get_ItemByIndex(int Index)
		{
			return (obneDor._CubeProperty)this[Index];
		}
		/// <summary>
		/// Chooses by the runtime type of identity: a string is treated as an Id, and anything else
		/// goes through Convert.ToInt32 and is used as an index. For example, a COM variant holding
		/// 2.0 selects index 2, and a null identity becomes 0 and selects the first item.
		/// </summary>
		obneDor._CubeProperty obneDor._CubeProperties.get_Item(object identity)
		{
			if (identity is string)
			{
				return ((obneDor._CubeProperties)this).get_ItemById((string)identity);
			}
			else
			{

				return ((obneDor._CubeProperties)this).get_ItemByIndex(Convert.ToInt32(identity));
			}
		}
		IEnumerator obneDor._CubeProperties.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		obneDor._CubeProperty obneDor._CubeProperties.MemberToProperty(string strMemberId)
		{
			return (obneDor._CubeProperty)MemberToProperty(strMemberId);
		}



		void obneDor._CubeProperties.Add(obneDor._CubeProperty Item)
		{
			this.Add((selroTo.Api.CubeProperty)Item);
		}

		void obneDor._CubeProperties.RemoveById(string Id)
		{
			this.RemoveAt(Id);
		}

		void obneDor._CubeProperties.RemoveByIndex(int nIndex)
		{
			this.RemoveAt(nIndex);
		}
		/// <summary>
		/// Events
		/// </summary>
		public event obneDor.NotifyCubePropertiesCollectionHandler OnAdd
		{
			// Handlers are not stored in a field here but passed to the inherited bind and revoke
			// helpers.
			add
			{
				Bind_OnAddComHandler(value);
			}
			remove
			{
				Revoke_OnAddComHandler(value);
			}
		}

		public event obneDor.NotifyCubePropertiesCollectionHandler OnDelete
		{
			add
			{
				Bind_OnDeleteComHandler(value);
			}
			remove
			{
				Revoke_OnDeleteComHandler(value);
			}
		}
		/// <summary>
		/// Wraps a COM handler in a Thunk so it can be called with the API delegate signature; the
		/// Thunk casts each array to obneDor.CubePropertiesArray first.
		/// </summary>
		protected override NotifyCollectionHandler<selroTo.Api.CubePropertiesArray> CreateThunk(obneDor.NotifyCubePropertiesCollectionHandler h)
		{
			return new NotifyCollectionHandler<selroTo.Api.CubePropertiesArray>(new Thunk(h).Function);
		}
		/// <summary>
		/// Builds the proxy for one wrapped property, giving it this collection as parent along
		/// with the stored dimension and group.
		/// </summary>
		protected override selroTo.Api.CubeProperty CreateProxyItem(selroTo.Api.CubeProperty wrappedCubeProperties)
		{
			return new CubeProperty(dimension, propGroup, this, wrappedCubeProperties);
		}
		/// <summary>
		/// Adding or removing a handler through the general Properties notification interface
		/// throws InvalidOperationException, so the COM-typed OnAdd and OnDelete above are the only
		/// events that can be subscribed here.
		/// </summary>
		event NotifyCollectionHandler<selroTo.Api.PropertiesArray> selroTo.Api.INotifyCollection<selroTo.Api.PropertiesArray>.OnAdd
		{
			add { throw new InvalidOperationException("Cannot change Collcetion by Event"); }
			remove { throw new InvalidOperationException("Cannot change Collcetion by Event"); }
		}

		event NotifyCollectionHandler<selroTo.Api.PropertiesArray> selroTo.Api.INotifyCollection<selroTo.Api.PropertiesArray>.OnDelete
		{
			add { throw new InvalidOperationException("Cannot change Collcetion by Event"); }
			remove { throw new InvalidOperationException("Cannot change Collcetion by Event"); }
		}
		#region Thunk Class
		/// <summary>
		/// Holds one COM handler. Function matches the API delegate and casts its argument before
		/// the call, so the array it receives must also be an obneDor.CubePropertiesArray or the
		/// cast throws.
		/// </summary>
		private class Thunk 
		{
			private obneDor.NotifyCubePropertiesCollectionHandler inner;
			public Thunk( obneDor.NotifyCubePropertiesCollectionHandler h)
			{
				inner = h;
			}
			public void Function(selroTo.Api.CubePropertiesArray items)
			{
				inner( (obneDor.CubePropertiesArray) items);
			}
		}
		#endregion
	}
	#endregion
}
