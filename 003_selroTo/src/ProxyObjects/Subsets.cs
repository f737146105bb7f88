using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
	using obneDor;
	using PCArray = System.Array;
	/// <summary>
	/// A strongly typed collection that contains a set of objects wrapped inside
	/// <see cref="Subset"/> objects.
	/// </summary>
	[ComVisible(true)]
	[ComSourceInterfaces(typeof(obneDor._SubsetsEvents))]
	[ComDefaultInterface(typeof(obneDor._Subsets))]
	public class Subsets : ProxyMetaCollection<Subset, Arrays.SubsetsArray, Api.Subsets, Api.SubsetsArray,
																obneDor.NotifySubsetsCollectionHandler, Api.Subset>,
	                       Api.Subsets, obneDor._Subsets
	{
		#region Variables
		
		/// <summary>
		/// Passed to every subset proxy this collection creates.
		/// </summary>
		protected Dimension dimension;
		
		#endregion
	
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="Subsets"/> class.
		/// </summary>
		public Subsets() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="Subsets"/> class using the parent dimension 
		/// and the wrapped collection of <see cref="Api.Subsets"/>.
		/// </summary>
		/// <param name="dimension">Parent<see cref="Dimension" /> of this collection.</param>
		/// <param name="wrappedSubsets">The wrapped<see cref="Api.Subsets" /> collection.</param>
		public Subsets(Dimension dimension, Api.Subsets wrappedSubsets) : base(wrappedSubsets)
		{
			this.dimension = dimension;
		}

		#endregion
	
		#region Properties

		/// <summary>
		/// Gets or sets the object wrapped by this proxy <see cref="Api.Subsets" />.
		/// </summary>
		/// <value>
		/// Instance of <see cref="Api.Subsets" /> that wraps this proxy.
		/// </value>
		internal new Api.Subsets WrappedObject { get { return base.WrappedObject; } set { base.WrappedObject = value; } }
		#endregion
	
		#region Api.Subsets interface implementation

		/// <summary>
		/// Creates a new instance of the <see cref="Subset" />.
		/// </summary>
		/// <param name="name">Name for the new subset.</param>
		/// <returns>Returns a new instance of the <see cref="Subset" />.</returns>
		public selroTo.Api.Subset NewItem(string name)
		{
			// The subset is created in the wrapped collection first; the proxy only wraps the
			// result.
			Api.Subset newSub = WrappedObject.NewItem(name);

			// A new proxy is built on each call.
			return new Subset(dimension, this, newSub);
		}
		#endregion
	
		#region overriden for _Subsets
	
		/// <summary>
		/// See <see cref="Subsets.Contains" />
		/// </summary>
		bool _Subsets.ContainsItem(_Subset t)
		{
			return Contains((Api.Subset)t);
		}
		/// <summary>
		/// See <see cref="Subsets.IndexOfItem" />
		/// </summary>
		int _Subsets.IndexOfItem(_Subset t)
		{
			return IndexOf((Api.Subset)t);
		}
		/// <summary>
		/// See <see cref="Subsets.ItemEx" />
		/// </summary>
		_Subset _Subsets.ItemEx(string Id, out int idx)
		{
			return (_Subset)ItemEx(Id, out idx);
		}
		/// <summary>
		/// See <see cref="Subsets.TryGetValue" />
		/// </summary>
		bool _Subsets.TryGetValue(string Id, out _Subset t)
		{
			Api.Subset o;
			bool ret = TryGetValue(Id, out o);
			t = (_Subset)o;
			return ret;
		}
		/// <summary>
		/// See <see cref="Subsets.Item" />
		/// </summary>
		_Subset _Subsets.get_ItemById(string Id)
		{
			return (_Subset)this[Id];
		}	
		/// <summary>
		/// See <see cref="Subsets.Item" />
		/// </summary>
		_Subset _Subsets.get_ItemByIndex(int Index)
		{
			return (_Subset)this[Index];
		}
		/// <summary>
		/// See <see cref="Subsets.Item" />
		/// </summary>
		_Subset _Subsets.this[object identity]
		{
			get
			{
				// A COM caller can pass either a string id or a numeric index; anything that is
				// not a string goes through Convert.ToInt32 and throws if it cannot be converted.
				if(identity is string)
					return ((_Subsets)this).get_ItemById((string)identity);
				return ((_Subsets)this).get_ItemByIndex(Convert.ToInt32(identity));
			}
		}
		
		/// <summary>
		/// See <see cref="ProxyMetaCollection.GetEnumerator" />
		/// </summary>
		System.Collections.IEnumerator _Subsets.GetEnumerator()
		{
			return GetEnumerator();
		}
		
		/// <summary>
		/// See <see cref="ProxyMetaCollection.Add" />
		/// </summary>
		void _Subsets.Add(_Subset Item)
		{
			Add((Api.Subset)Item);
		}
	
		/// <summary>
		/// See <see cref="Subsets.RemoveAt(string)" />
		/// </summary>
		void _Subsets.RemoveById(string Id)
		{
			RemoveAt(Id);
		}
		/// <summary>
		/// See <see cref="Subsets.RemoveAt(int)" />
		/// </summary>
		void _Subsets.RemoveByIndex(int nIndex)
		{
			RemoveAt(nIndex);
		}
		_Subset _Subsets.NewItem(string name)
		{
			return (_Subset)NewItem(name);
		}
		#endregion
	
		#region NotifyObjects members

		/// <summary>
		/// Occurs when adding elements to the collection.
		/// </summary>
		public event obneDor.NotifySubsetsCollectionHandler OnAdd
		{
			// COM event handlers are wrapped through CreateThunk and bound in the base collection.
			add { Bind_OnAddComHandler(value); }
			remove { Revoke_OnAddComHandler(value); }
		}

		/// <summary>
		/// Occurs when removing an element from the collection.
		/// </summary>
		public event obneDor.NotifySubsetsCollectionHandler OnDelete
		{
			add { Bind_OnDeleteComHandler(value); }
			remove { Revoke_OnDeleteComHandler(value); }
		}

		#endregion
	
		#region Internal Methods

		/// <summary>
		/// Adapts a COM handler to the API's generic collection notification delegate.
		/// </summary>
		protected override selroTo.Api.NotifyCollectionHandler<Api.SubsetsArray> CreateThunk(obneDor.NotifySubsetsCollectionHandler h)
		{
			return new Api.NotifyCollectionHandler<Api.SubsetsArray>(new Thunk(h).Function);
		}

		/// <summary>
		/// Creates an instance of <see cref="Subset" />.
		/// </summary>
		/// <param name="wrappedSubset">The <see cref="Api.Subset"/> to wrap.</param>
		/// <returns>An instance of this collection item.</returns>
		protected override Api.Subset CreateProxyItem(Api.Subset wrappedSubset)
		{
			// Every item proxy made by the base collection shares this collection's dimension and
			// parent.
			return new Subset(dimension, this, wrappedSubset);
		}
		#endregion
	
		#region Thunk notify class

		/// <summary>
		/// Holds the COM handler so the generic API delegate can call it with the item array cast
		/// to its COM type.
		/// </summary>
		private class Thunk
		{
			private obneDor.NotifySubsetsCollectionHandler inner;

			public Thunk(obneDor.NotifySubsetsCollectionHandler h)
			{
				inner = h;
			}

			public void Function(Api.SubsetsArray items)
			{
				// The cast throws if the API array is not also a COM SubsetsArray.
				inner((obneDor.SubsetsArray)items);
			}
		}
		#endregion
	}

	/// <summary>
	/// A strongly typed collection that contains a set of objects wrapped inside
	/// <see cref="CubeSubset"/> objects.
	/// </summary>
	[ComVisible(true)]
	[ComSourceInterfaces(typeof(obneDor._CubeSubsetsEvents))]
	[ComDefaultInterface(typeof(obneDor._CubeSubsets))]
	public class CubeSubsets : CubeProxyMetaCollection<CubeSubset, Arrays.CubeSubsetsArray, Api.CubeSubsets,
																  Api.CubeSubsetsArray, obneDor.NotifyCubeSubsetsCollectionHandler, Api.CubeSubset, Api.Subset>,
	                           Api.CubeSubsets, obneDor._CubeSubsets
	{
		#region Variables
		/// <summary>
		/// Passed with the dimension to every cube subset proxy this collection creates.
		/// </summary>
		protected Cube cube;
		protected CubeDimension dimension;
		#endregion
	
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="CubeSubsets"/> class using the parent cube, the parent dimension 
		/// and the wrapped collection of <see cref="Api.CubeSubsets"/>.
		/// </summary>
		/// <param name="cube">Parent <see cref="Cube" /> of this collection.</param>
		/// <param name="dimension">Parent <see cref="CubeDimension" /> of this collection.</param>
		/// <param name="dims">The wrapped <see cref="Api.CubeSubsets" /> collection.</param>
		public CubeSubsets(Cube cube, CubeDimension dimension, Api.CubeSubsets dims) : base(dims)
		{
			this.cube = cube;
			this.dimension = dimension;
		}
		#endregion
	
		#region Properties
		/// <summary>
		/// Gets or sets the object wrapped by this proxy<see cref="Api.CubeSubsets" />.
		/// </summary>
		/// <value>
		/// Instance of <see cref="Api.CubeSubsets" /> that wraps this proxy.
		/// </value>
		internal new Api.CubeSubsets WrappedObject {get { return base.WrappedObject; } set { base.WrappedObject = value; } }
		#endregion
	
		#region Api.CubeSubsets interface implementation
		/// <summary>
		/// Creates the handler that forwards collection notifications to a COM handler.
		/// </summary>
		/// <param name="h">The COM handler to notify.</param>
		/// <returns>The forwarding handler.</returns>
		protected override selroTo.Api.NotifyCollectionHandler<Api.CubeSubsetsArray> CreateThunk(obneDor.NotifyCubeSubsetsCollectionHandler h)
		{
			return new Api.NotifyCollectionHandler<Api.CubeSubsetsArray>(new Thunk(h).Function);
		}

		/// <summary>
		/// Creates an instance of <see cref="CubeSubset" />.
		/// </summary>
		/// <param name="wrappedSubset">The <see cref="Api.CubeSubset"/> to wrap.</param>
		/// <returns>An instance of this collection item.</returns>
		protected override Api.CubeSubset CreateProxyItem(Api.CubeSubset wrappedSubset)
		{
			return new CubeSubset(cube, dimension, this, wrappedSubset);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="CubeSubset" />.
		/// </summary>
		/// <param name="name">Name for the new subset.</param>
		/// <returns>Returns a new instance of the <see cref="CubeSubset" />.</returns>
		public Api.Subset NewItem(string name)
		{
			// The wrapped collection returns the base subset type; the cast throws if it is not a
			// cube subset.
			Api.CubeSubset newSub = (Api.CubeSubset)WrappedObject.NewItem(name);

			return new CubeSubset(cube, dimension, this, newSub);
		}
		#endregion
	
		#region overriden for _CubeSubsets
	
		/// <summary>
		/// See <see cref="CubeSubsets.Contains" />
		/// </summary>
		bool _CubeSubsets.ContainsItem(_CubeSubset t)
		{
			return Contains((Api.CubeSubset)t);
		}
		/// <summary>
		/// See <see cref="CubeSubsets.IndexOfItem" />
		/// </summary>
		int _CubeSubsets.IndexOfItem(_CubeSubset t)
		{
			return IndexOf((Api.CubeSubset)t);
		}
		/// <summary>
		/// See <see cref="CubeSubsets.ItemEx" />
		/// </summary>
		_CubeSubset _CubeSubsets.ItemEx(string Id, out int idx)
		{
			return (_CubeSubset)ItemEx(Id, out idx);
		}
		/// <summary>
		/// See <see cref="CubeSubsets.TryGetValue" />
		/// </summary>
		bool _CubeSubsets.TryGetValue(string Id, out _CubeSubset t)
		{
			Api.CubeSubset o;
			bool ret = TryGetValue(Id, out o);
			t = (_CubeSubset)o;
			return ret;
		}
		/// <summary>
		/// See <see cref="CubeSubsets.Item" />
		/// </summary>
		_CubeSubset _CubeSubsets.get_ItemById(string Id)
		{
			return (_CubeSubset)this[Id];
		}	
		/// <summary>
		/// See <see cref="CubeSubsets.Item" />
		/// </summary>
		_CubeSubset _CubeSubsets.get_ItemByIndex(int Index)
		{
			return (_CubeSubset)this[Index];
		}
		/// <summary>
		/// See <see cref="CubeSubsets.Item" />
		/// </summary>
		_CubeSubset _CubeSubsets.this[object identity]
		{
			get
			{
				if(identity is string)
					return ((_CubeSubsets)this).get_ItemById((string)identity);
				// A non-string identity is converted to an index and throws if it cannot be
				// converted.
				return ((_CubeSubsets)this).get_ItemByIndex(Convert.ToInt32(identity));
			}
		}
		
		/// <summary>
		/// See <see cref="ProxyMetaCollection.GetEnumerator" />
		/// </summary>
		System.Collections.IEnumerator _CubeSubsets.GetEnumerator()
		{
			return GetEnumerator();
		}
		
		/// <summary>
		/// See <see cref="ProxyMetaCollection.Add" />
		/// </summary>
		void _CubeSubsets.Add(_CubeSubset Item)
		{
			Add((Api.CubeSubset)Item);
		}
	
		/// <summary>
		/// See <see cref="CubeSubsets.RemoveAt(string)" />
		/// </summary>
		void _CubeSubsets.RemoveById(string Id)
		{
			RemoveAt(Id);
		}
		/// <summary>
		/// See <see cref="CubeSubsets.RemoveAt(int)" />
		/// </summary>
		void _CubeSubsets.RemoveByIndex(int nIndex)
		{
			RemoveAt(nIndex);
		}
		#endregion
	
		#region Api.INotifyCollection implementation
		/// <summary>
		/// The untyped subset-array events from the inherited interface are not supported here;
		/// binding to them throws.
		/// </summary>
		event Api.NotifyCollectionHandler<Api.SubsetsArray> Api.INotifyCollection<Api.SubsetsArray>.OnAdd
		{
			add { throw new Exception("The method or operation is not implemented."); }
			remove { throw new Exception("The method or operation is not implemented."); }
		}

		event Api.NotifyCollectionHandler<Api.SubsetsArray> Api.INotifyCollection<Api.SubsetsArray>.OnDelete
		{
			add { throw new Exception("The method or operation is not implemented."); }
			remove { throw new Exception("The method or operation is not implemented."); }
		}
		#endregion
		
		#region NotifyObjects members

		/// <summary>
		/// Occurs when adding elements to the collection.
		/// </summary>
		public event obneDor.NotifyCubeSubsetsCollectionHandler OnAdd
		{
			add { Bind_OnAddComHandler(value); }
			remove { Revoke_OnAddComHandler(value); }
		}

		/// <summary>
		/// Occurs when removing an element from the collection.
		/// </summary>
		public event obneDor.NotifyCubeSubsetsCollectionHandler OnDelete
		{
			add { Bind_OnDeleteComHandler(value); }
			remove { Revoke_OnDeleteComHandler(value); }
		}

		#endregion
	
		#region Thunk notify class

		/// <summary>
		/// Same forwarding as in Subsets, using the cube subset array types.
		/// </summary>
		private class Thunk
		{
			private obneDor.NotifyCubeSubsetsCollectionHandler inner;

			public Thunk(obneDor.NotifyCubeSubsetsCollectionHandler h)
			{
				inner = h;
			}

			public void Function(Api.CubeSubsetsArray items)
			{
				// The cast throws if the API array is not also a COM CubeSubsetsArray.
				inner((obneDor.CubeSubsetsArray)items);
			}
		}
		#endregion
	
	}

}
