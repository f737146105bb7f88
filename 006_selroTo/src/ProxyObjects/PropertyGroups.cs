/*
 * Collection proxies for property groups: PropertyGroups over a general dimension's groups and
 * CubePropertyGroups over a cube dimension's groups. Each holds its dimension and relies on the
 * inherited collection base for storage, lookup and change events. CreateProxyItem wraps each raw
 * group in a group proxy tied to that dimension, and NewItem creates the group in the wrapped
 * collection before wrapping it. The obneDor interface members cast arguments and results between
 * the COM and API group types and forward to the inherited members. A nested Thunk adapts COM
 * event handlers by casting each event's array to the COM array type.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using selroTo.Api;
using selroTo.Arrays;
using selroTo.GarroRen;

namespace selroTo.ProxyObjects
{
	#region PropertyGroups
	[ComVisible(true)]
	[ComSourceInterfaces(typeof(obneDor._PropertyGroupsEvents))]
	[ComDefaultInterface(typeof(obneDor._PropertyGroups))]
	public class PropertyGroups : 
    ProxyMetaCollection<
      PropertyGroup, 
      selroTo.Arrays.PropertyGroupsArray, 
      selroTo.Api.PropertyGroups, 
      selroTo.Api.PropertyGroupsArray, 
      obneDor.NotifyPropertyGroupsCollectionHandler,
      selroTo.Api.PropertyGroup>, 
    selroTo.Api.PropertyGroups,
    obneDor._PropertyGroups
	{
		#region Privates
		/// <summary>
		/// Passed into every PropertyGroup proxy this collection creates.
		/// </summary>
		Dimension dimension;
		#endregion
		#region Constructors
		/// <summary>
		/// Leaves the dimension field null, so groups built through this instance get no dimension.
		/// </summary>
		public PropertyGroups()
		{
		}
		public PropertyGroups(Dimension dimension, selroTo.Api.PropertyGroups wrappedPropertyGroups) : base(wrappedPropertyGroups)
		{
			this.dimension = dimension;
		}
		#endregion

		#region Internals
		/// <summary>
		/// Re-declared with the specific collection type; both accessors forward to the base.
		/// </summary>
		internal new selroTo.Api.PropertyGroups WrappedObject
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
		#endregion


		/// <summary>
		/// Creates the group in the wrapped collection first, then returns a fresh proxy built
		/// directly rather than through CreateProxyItem.
		/// </summary>
		public selroTo.Api.PropertyGroup NewItem(string name)
		{
			return new PropertyGroup(dimension, this, WrappedObject.NewItem(name));
		}

		#region IProx_ApiPropertyGroups Members

		bool obneDor._PropertyGroups.ContainsItem(obneDor._PropertyGroup t)
		{
			return Contains((selroTo.Api.PropertyGroup)t);
		}

		int obneDor._PropertyGroups.IndexOfItem(obneDor._PropertyGroup t)
		{
			return IndexOf((selroTo.Api.PropertyGroup)t);
		}

		obneDor._PropertyGroup obneDor._PropertyGroups.ItemEx(string Id, out int idx)
		{
			return (obneDor._PropertyGroup)ItemEx(Id, out idx);
		}

		/// <summary>
		/// Casts the out value whatever the lookup returned, so the COM caller sees the same flag
		/// and value as the typed TryGetValue.
		/// </summary>
		bool obneDor._PropertyGroups.TryGetValue(string Id, out obneDor._PropertyGroup t)
		{
			selroTo.Api.PropertyGroup tt;
			bool b = TryGetValue(Id, out tt);
			t = (obneDor._PropertyGroup)tt;
			return b;
		}
		obneDor._PropertyGroup obneDor._PropertyGroups.get_ItemById(string Id)
		{
			return (obneDor._PropertyGroup)this[Id];
		}
		obneDor._PropertyGroup obneDor._PropertyGroups.get_ItemByIndex(int Index)
		{
			return (obneDor._PropertyGroup)this[Index];
		}
		/// <summary>
		/// A string identity selects by Id. Any other value goes through Convert.ToInt32, so a COM
		/// variant of 3.0 selects index 3 and a null identity selects index 0; a value Convert
		/// cannot handle throws.
		/// </summary>
		obneDor._PropertyGroup obneDor._PropertyGroups.get_Item(object identity)
		{
			if (identity is string)
			{
				return ((obneDor._PropertyGroups)this).get_ItemById((string)identity);
			}
			else
			{

				return ((obneDor._PropertyGroups)this).get_ItemByIndex(Convert.ToInt32(identity));
			}
		}
		System.Collections.IEnumerator obneDor._PropertyGroups.GetEnumerator()
		{
			return this.GetEnumerator();
		}



		/// <summary>
		/// Casts the COM item to the API group type; an object that is not a
		/// selroTo.Api.PropertyGroup throws InvalidCastException here.
		/// </summary>
		void obneDor._PropertyGroups.Add(obneDor._PropertyGroup Item)
		{
			this.Add((selroTo.Api.PropertyGroup)Item);
		}

		/// <summary>
		/// The two remove methods map to the inherited RemoveAt overloads, this one by Id string
		/// and the next by position.
		/// </summary>
		void obneDor._PropertyGroups.RemoveById(string Id)
		{
			this.RemoveAt(Id);
		}

		void obneDor._PropertyGroups.RemoveByIndex(int nIndex)
		{
			this.RemoveAt(nIndex);
		}

		/// <summary>
		/// Exposes NewItem to COM, casting the created proxy to the COM group interface.
		/// </summary>
		obneDor._PropertyGroup obneDor._PropertyGroups.NewItem(string name)
		{
			return (obneDor._PropertyGroup)(NewItem(name));
		}

		#endregion
		/// <summary>
		/// Events
		/// </summary>
		public event obneDor.NotifyPropertyGroupsCollectionHandler OnAdd
		{
			// Handlers go to the inherited bind and revoke helpers instead of a field kept here.
			add
			{
				Bind_OnAddComHandler(value);
			}
			remove
			{
				Revoke_OnAddComHandler(value);
			}
		}

		public event obneDor.NotifyPropertyGroupsCollectionHandler OnDelete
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
		/// Wraps a COM handler so it can be called with the API array type; the Thunk casts to
		/// obneDor.PropertyGroupsArray before invoking it.
		/// </summary>
		protected override NotifyCollectionHandler<selroTo.Api.PropertyGroupsArray> CreateThunk(obneDor.NotifyPropertyGroupsCollectionHandler h)
		{
			return new NotifyCollectionHandler<selroTo.Api.PropertyGroupsArray>(new Thunk(h).Function);
		}
		/// <summary>
		/// Gives each wrapped group a proxy whose parent is this collection and whose dimension is
		/// the stored one.
		/// </summary>
		protected override selroTo.Api.PropertyGroup CreateProxyItem(selroTo.Api.PropertyGroup wrappedPropertyGroup)
		{
			return new PropertyGroup(dimension, this, wrappedPropertyGroup);
		}
		#region Thunk Class
		/// <summary>
		/// Holds one COM handler. The array passed to Function must also be an
		/// obneDor.PropertyGroupsArray or the cast throws.
		/// </summary>
		private class Thunk 
		{
			private obneDor.NotifyPropertyGroupsCollectionHandler inner;
			public Thunk( obneDor.NotifyPropertyGroupsCollectionHandler h)
			{
				inner = h;
			}
			public void Function(selroTo.Api.PropertyGroupsArray items)
			{
				inner( (obneDor.PropertyGroupsArray) items);
			}
		}
		#endregion
	}
	#endregion

	#region CubePropertyGroups
	/// <summary>
	/// Cube counterpart of PropertyGroups, which can only be built with a cube dimension and its
	/// wrapped collection. It also implements the general PropertyGroups interface, whose
	/// notification events refuse subscription.
	/// </summary>
	[ComDefaultInterface(typeof(obneDor._CubePropertyGroups))]
	[ComSourceInterfaces(typeof(obneDor._CubePropertyGroupsEvents))]
	[ComVisible(true)]
	public class CubePropertyGroups :
    CubeProxyMetaCollection<
        CubePropertyGroup,
        selroTo.Arrays.CubePropertyGroupsArray,
        selroTo.Api.CubePropertyGroups,
        selroTo.Api.CubePropertyGroupsArray,
        obneDor.NotifyCubePropertyGroupsCollectionHandler,
        selroTo.Api.CubePropertyGroup,
        selroTo.Api.PropertyGroup>,
    selroTo.Api.CubePropertyGroups,
    selroTo.Api.PropertyGroups,
    obneDor._CubePropertyGroups
	{
		#region Privates
		/// <summary>
		/// Passed into every CubePropertyGroup this collection builds, both from CreateProxyItem
		/// and NewItem.
		/// </summary>
		CubeDimension dimension;
		#endregion
		#region Constructors
		public CubePropertyGroups(CubeDimension dimension, selroTo.Api.CubePropertyGroups wrappedCubePropertyGroups) : base(wrappedCubePropertyGroups)
		{
			this.dimension = dimension;
		}
		#endregion

		#region Internals
		/// <summary>
		/// Re-declared with the cube collection type; forwards to the base.
		/// </summary>
		internal new selroTo.Api.CubePropertyGroups WrappedObject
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
		#endregion


		/// <summary>
		/// Adapts a COM handler; the Thunk casts each array to obneDor.CubePropertyGroupsArray
		/// before calling it.
		/// </summary>
		protected override NotifyCollectionHandler<selroTo.Api.CubePropertyGroupsArray> CreateThunk(obneDor.NotifyCubePropertyGroupsCollectionHandler h)
		{
			return new NotifyCollectionHandler<selroTo.Api.CubePropertyGroupsArray>(new Thunk(h).Function);
		}
		/// <summary>
		/// Wraps one raw cube group with this collection as parent and the stored cube dimension.
		/// </summary>
		protected override selroTo.Api.CubePropertyGroup CreateProxyItem(selroTo.Api.CubePropertyGroup wrappedCubePropertyGroups)
		{
			return new CubePropertyGroup(dimension, this, wrappedCubePropertyGroups);
		}
		/// <summary>
		/// Hides the base NewItem only to return the general PropertyGroup type; the wrapped
		/// collection creates the group, which is handed out wrapped.
		/// </summary>
		public new selroTo.Api.PropertyGroup NewItem(string name)
		{
			// The wrapped collection's result is cast to the cube group type, so an item that is
			// not a CubePropertyGroup makes the cast throw.
			return new CubePropertyGroup(dimension, this, (selroTo.Api.CubePropertyGroup)WrappedObject.NewItem(name));
		}

		#region IProx_ApiCubePropertyGroups Members

		bool obneDor._CubePropertyGroups.ContainsItem(obneDor._CubePropertyGroup t)
		{
			return Contains((selroTo.Api.CubePropertyGroup)t);
		}

		int obneDor._CubePropertyGroups.IndexOfItem(obneDor._CubePropertyGroup t)
		{
			return IndexOf((selroTo.Api.CubePropertyGroup)t);
		}

		obneDor._CubePropertyGroup obneDor._CubePropertyGroups.ItemEx(string Id, out int idx)
		{
			return (obneDor._CubePropertyGroup)ItemEx(Id, out idx);
		}

		bool obneDor._CubePropertyGroups.TryGetValue(string Id, out obneDor._CubePropertyGroup t)
		{
			selroTo.Api.CubePropertyGroup tt;
			bool b = TryGetValue(Id, out tt);
			t = (obneDor._CubePropertyGroup)tt;
			return b;
		}
		obneDor._CubePropertyGroup obneDor._CubePropertyGroups.get_ItemById(string Id)
		{
			return (obneDor._CubePropertyGroup)this[Id];
		}
		obneDor._CubePropertyGroup obneDor._CubePropertyGroups.get_ItemByIndex(int Index)
		{
			return (obneDor._CubePropertyGroup)this[Index];
		}
		/// <summary>
		/// Uses the same dispatch as the general collection: a string selects by Id, and anything
		/// else goes through Convert.ToInt32, so 1.0 selects index 1 and null selects index 0.
		/// </summary>
		obneDor._CubePropertyGroup obneDor._CubePropertyGroups.get_Item(object identity)
		{
			if (identity is string)
			{
				return ((obneDor._CubePropertyGroups)this).get_ItemById((string)identity);
			}
			else
			{

				return ((obneDor._CubePropertyGroups)this).get_ItemByIndex(Convert.ToInt32(identity));
			}
		}
		System.Collections.IEnumerator obneDor._CubePropertyGroups.GetEnumerator()
		{
			return this.GetEnumerator();
		}


		/// <summary>
		/// An item that is not a selroTo.Api.CubePropertyGroup throws InvalidCastException at this
		/// cast.
		/// </summary>
		void obneDor._CubePropertyGroups.Add(obneDor._CubePropertyGroup Item)
		{
			this.Add((selroTo.Api.CubePropertyGroup)Item);
		}

		void obneDor._CubePropertyGroups.RemoveById(string Id)
		{
			this.RemoveAt(Id);
		}

		void obneDor._CubePropertyGroups.RemoveByIndex(int nIndex)
		{
			this.RemoveAt(nIndex);
		}

		#endregion
		/// <summary>
		/// Events
		/// </summary>
		public event obneDor.NotifyCubePropertyGroupsCollectionHandler OnAdd
		{
			// Handlers go to the inherited bind and revoke helpers.
			add
			{
				Bind_OnAddComHandler(value);
			}
			remove
			{
				Revoke_OnAddComHandler(value);
			}
		}

		public event obneDor.NotifyCubePropertyGroupsCollectionHandler OnDelete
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
		/// Adding or removing a handler through the general PropertyGroups notification interface
		/// throws InvalidOperationException; only the COM-typed events above accept subscribers.
		/// </summary>
		event NotifyCollectionHandler<selroTo.Api.PropertyGroupsArray> selroTo.Api.INotifyCollection<selroTo.Api.PropertyGroupsArray>.OnAdd
		{
			add { throw new InvalidOperationException("Cannot change Collcetion by Event"); }
			remove { throw new InvalidOperationException("Cannot change Collcetion by Event"); }
		}

		event NotifyCollectionHandler<selroTo.Api.PropertyGroupsArray> selroTo.Api.INotifyCollection<selroTo.Api.PropertyGroupsArray>.OnDelete
		{
			add { throw new InvalidOperationException("Cannot change Collcetion by Event"); }
			remove { throw new InvalidOperationException("Cannot change Collcetion by Event"); }
		}
		#region Thunk Class
		/// <summary>
		/// Holds one COM handler and casts the event's array to the COM cube array type before
		/// invoking it.
		/// </summary>
		private class Thunk 
		{
			private obneDor.NotifyCubePropertyGroupsCollectionHandler inner;
			public Thunk( obneDor.NotifyCubePropertyGroupsCollectionHandler h)
			{
				inner = h;
			}
			public void Function(selroTo.Api.CubePropertyGroupsArray items)
			{
				inner( (obneDor.CubePropertyGroupsArray) items);
			}
		}
		#endregion
	}
	#endregion
}
