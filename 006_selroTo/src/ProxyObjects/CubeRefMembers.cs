/*
 * Presents API reference collections of cube members as collections of CubeMember proxies that
 * also allow adding a member by name. The generic base creates the proxy cache in its constructor
 * and serves the wider MetaItem and IRefMetaCollection interfaces by casting between item types.
 * ReferencedCubeMembers creates each proxy with the cube and dimension it was given, and
 * HierarchyCubeMembers creates each proxy with a dimension, the cube taken from that dimension,
 * and a parent member. Both implement _ReferencedCubeMembers by casting between _CubeMember and
 * the API member type, and both adapt COM event handlers through a nested Thunk.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;


using selroTo;
using obneDor;
using selroTo.Arrays;
using selroTo.Api;


using MsAS = Microsoft.AnalysisServices;

namespace selroTo.ProxyObjects
{
    /// <summary>
    /// Same casting layer as the editable cube collection, built on RefProxyResolveCollection so
    /// the wrapped collection must be an IRefMetaCollection; the extra member is Add by name.
    /// </summary>
    public abstract class CubeRefProxyResolveCollection<ProxyMetaItem, ProxyMetaArray, MetaCollection, MetaArray, MetaArrayCom,
        CubeMetaItem,
        MetaItem>
        : RefProxyResolveCollection<ProxyMetaItem, ProxyMetaArray, MetaCollection, MetaArray, MetaArrayCom, CubeMetaItem>,
        IRefMetaCollection<MetaItem>, IObjectResolve<MetaItem>
        where ProxyMetaItem : MetaProxy, CubeMetaItem
        where ProxyMetaArray : selroTo.Arrays.MetaArray<CubeMetaItem>, MetaArray, new()                // ProxyMetaItemsArray
        where MetaCollection : IRefMetaCollection<CubeMetaItem>, IObjectResolve<CubeMetaItem>           // WrappedMemberss
        where MetaArray : selroTo.Api.MetaArray      //WrappedMembersArray
        where CubeMetaItem : class, MetaItem              //WrappedMember
        where MetaItem : class, Meta
    {
        public CubeRefProxyResolveCollection(ICollectionDescription metaItem)
            : base(metaItem)
        {
            // Only the delegate is bound here; derived fields used by CreateProxyItem are set
            // after this constructor returns, so the factory must not run during base
            // construction.
            metaItems = new CubeCollection<ProxyMetaItem, CubeMetaItem, MetaItem>(new Collection<ProxyMetaItem, CubeMetaItem>.CreateProxyItem(CreateProxyItem));
        } // ProxyMetaItems

        //####################################################################################
        //#  IEditableMetaCollection implementation
        //####################################################################################

        #region IEditableMetaCollection<MetaItem> Members

        void IEditableMetaCollection<MetaItem>.Add(MetaItem item)
        {
            // A MetaItem that is not a CubeMetaItem becomes null through the `as` cast before
            // reaching the typed Add.
            Add(item as CubeMetaItem);
        }

        #endregion

        #region IMetaCollection<MetaItem>

        bool IMetaCollection<MetaItem>.Contains(MetaItem t)
        {
            return this.Contains(t as CubeMetaItem);
        }

        void IMetaCollection<MetaItem>.CopyTo(IList<MetaItem> dst)
        {
            // The cache is synchronized with the wrapped collection first so the copy holds its
            // current members; the cast relies on the CubeCollection assigned in the constructor.
            metaItems.Synchronize(WrappedObject);
            ((CubeCollection<ProxyMetaItem, CubeMetaItem, MetaItem>)metaItems).CopyTo(dst);
        }

        int IMetaCollection<MetaItem>.IndexOf(MetaItem t)
        {
            return this.IndexOf(t as CubeMetaItem);
        }

        MetaItem IMetaCollection<MetaItem>.ItemEx(string id, out int idx)
        {
            return this.ItemEx(id, out idx);
        }

        IList<MetaItem> IMetaCollection<MetaItem>.List
        {
            get
            {
                // Synchronize before exposing the list; the returned object is the live cache,
                // cast to the wider item type.
                this.metaItems.Synchronize(this.WrappedObject);
                return (IList<MetaItem>)this.metaItems;
            }
        }

        bool IMetaCollection<MetaItem>.TryGetValue(string id, out MetaItem t)
        {
            // Assigned up front so the out value is null on the failure path.
            t = default(MetaItem);
            CubeMetaItem value;
            if (!TryGetValue(id, out value)) return false;
            t = value;
            return true;
        }

        IList<MetaItem> IMetaCollection<MetaItem>.GetValues(IList<string> ids)
        {
            // Builds a new pre-sized list because the typed result cannot be returned as
            // IList<MetaItem> directly; each item upcasts implicitly.
            IList<CubeMetaItem> items = GetValues(ids);
            List<MetaItem> values = new List<MetaItem>(items.Count);
            foreach (CubeMetaItem item in items)
            {
                values.Add(item);
            }
            return values;
        }

        MetaItem IMetaCollection<MetaItem>.this[string id]      // Id
        {
            get { return this[id]; }
        }

        MetaItem IMetaCollection<MetaItem>.this[int index]      // Id
        {
            get { return this[index]; }
        }

        #endregion

        #region IEnumerable<MetaItem> Members

        IEnumerator<MetaItem> IEnumerable<MetaItem>.GetEnumerator()
        {
            // Wraps the typed enumerator so items come out as MetaItem.
            return new CubeTypeCastEnumerator<CubeMetaItem, MetaItem>(GetEnumerator());
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        //####################################################################################
        //#  IObjectResolve<MetaItem> Members
        //####################################################################################

        MetaItem IObjectResolve<MetaItem>.Resolve(string idExpression)
        {
            return Resolve(idExpression);
        }

        bool IObjectResolve<MetaItem>.TryResolve(string idExpression, out MetaItem t)
        {
            t = default(MetaItem);
            CubeMetaItem value;
            if (!TryResolve(idExpression, out value)) return false;
            t = value;
            return true;
        }

        MetaItem IObjectResolve<MetaItem>.TryResolve(string idExpression)
        {
            return TryResolve(idExpression);
        }

        //####################################################################################
        //#  IRefMetaCollection implementation
        //####################################################################################

        #region IRefMetaCollection<MetaItem> Members

        MetaItem IRefMetaCollection<MetaItem>.Add(string name)
        {
            // The name is passed to the base Add overload that takes a string, and the API item it
            // returns is handed out as a MetaItem.
            return Add(name);
        }

        #endregion
    }

	/// <summary>
	/// COM-visible reference collection whose proxies are bound to a cube and a dimension.
	/// </summary>
	[ComVisible(true)]
	[ComDefaultInterface(typeof(obneDor._ReferencedCubeMembers))]
	[ComSourceInterfaces(typeof(obneDor._CubeMembersEvents))]
	public class ReferencedCubeMembers : CubeRefProxyResolveCollection<CubeMember, selroTo.Arrays.CubeMembersArray, selroTo.Api.ReferencedCubeMembers, selroTo.Api.CubeMembersArray, NotifyCubeMembersCollectionHandler, selroTo.Api.CubeMember,
        selroTo.Api.Member>,
        selroTo.Api.ReferencedCubeMembers, _ReferencedCubeMembers
    {
        /// <summary>
        /// Both fields are read by CreateProxyItem for every proxy it builds.
        /// </summary>
        protected Cube cube;
        protected CubeDimension dimension;

		public ReferencedCubeMembers(Cube cube, CubeDimension dimension, selroTo.Api.ReferencedCubeMembers wrappedMembers)
            : base(wrappedMembers)
		{
			this.cube = cube;
			this.dimension = dimension;
		}

		#region Thunk
		/// <summary>
		/// Binds the COM handler inside a Thunk whose Function serves as the API callback.
		/// </summary>
		protected override NotifyCollectionHandler<selroTo.Api.CubeMembersArray> CreateThunk(NotifyCubeMembersCollectionHandler h)
		{
            return new selroTo.Api.NotifyCollectionHandler<selroTo.Api.CubeMembersArray>(new Thunk(h).Function);
		}
		/// <summary>
		/// Keeps the COM handler so the API array can be cast to obneDor.CubeMembersArray before
		/// the call.
		/// </summary>
		class Thunk
		{
			NotifyCubeMembersCollectionHandler inner;
			public Thunk(NotifyCubeMembersCollectionHandler h)
			{
				this.inner = h;
			}
            public void Function(selroTo.Api.CubeMembersArray items)
			{
				// Throws InvalidCastException if the API array does not also implement
				// obneDor.CubeMembersArray.
				inner((obneDor.CubeMembersArray)items);
			}
		}
		#endregion Thunk

		/// <summary>
		/// Called by the cache for a wrapped member without a proxy; the new proxy receives this
		/// collection as its owner.
		/// </summary>
		protected override selroTo.Api.CubeMember CreateProxyItem(selroTo.Api.CubeMember wrappedMember)
		{
            return new CubeMember(this.cube, this.dimension, this, wrappedMember);
		}    

		// Collection Functions
		bool _ReferencedCubeMembers.ContainsItem(_CubeMember t)
		{
			// A direct cast: a non-null argument that is not an API cube member throws
			// InvalidCastException, and null passes through.
			return Contains((selroTo.Api.CubeMember)t);
		}


		int _ReferencedCubeMembers.IndexOfItem(_CubeMember t)
		{
			return IndexOf((selroTo.Api.CubeMember)t);
		}

		_CubeMember _ReferencedCubeMembers.ItemEx(string Id, out int idx)
		{
			return (_CubeMember) ItemEx(Id, out idx);
		}


		bool _ReferencedCubeMembers.TryGetValue(string Id, out _CubeMember t)
		{
			selroTo.Api.CubeMember ot;
			bool ret = TryGetValue(Id, out ot);
			// After a failed lookup ot is null, so t is null as well.
			t = (obneDor._CubeMember)ot;
			return ret;
		}

		_CubeMember _ReferencedCubeMembers.get_ItemById(string Id)
		{
			return (_CubeMember) this[Id];
		}

		_CubeMember _ReferencedCubeMembers.get_ItemByIndex(int Index)
		{
			return (_CubeMember) this[Index];
		}

		_CubeMember _ReferencedCubeMembers.get_Item(object identity)
		{
			// Strings select by id; other values go through Convert.ToInt32, so 1, 1L or 1.0
			// select index 1, 1.6 selects index 2, and null selects index 0.
			if (identity is string) return ((_ReferencedCubeMembers) this).get_ItemById((string) identity);
			return ((_ReferencedCubeMembers) this).get_ItemByIndex(System.Convert.ToInt32(identity));
		}

		System.Collections.IEnumerator _ReferencedCubeMembers.GetEnumerator()
		{
			return GetEnumerator();
		}

		_CubeMember _ReferencedCubeMembers.Resolve(string idExpression)
		{
			return (_CubeMember) Resolve(idExpression);
		}

		_CubeMember _ReferencedCubeMembers.TryResolve(string idExpression)
		{
			return (_CubeMember) TryResolve(idExpression);
		}

		/// <summary>
		/// Public out-parameter form of TryResolve; Item is null when resolving fails.
		/// </summary>
		public bool TryResolveSafe(string idExpression, out _CubeMember Item)
		{
			selroTo.Api.CubeMember ot;
			bool ret = TryResolve(idExpression, out ot);
			Item = (obneDor._CubeMember)ot;
			return ret;
		}

		void _ReferencedCubeMembers.Add(_CubeMember Item)
		{
			Add((selroTo.Api.CubeMember)Item);
		}

		_CubeMember _ReferencedCubeMembers.AddByName(string name)
		{
			// Adds through the base name-based Add and returns the new item cast to the COM member
			// interface.
			return (_CubeMember) Add(name);
		}

		void _ReferencedCubeMembers.RemoveById(string Id)
		{
			// Id removal maps to the string overload of RemoveAt.
			RemoveAt(Id);
		}

		void _ReferencedCubeMembers.RemoveByIndex(int nIndex)
		{
			// Index removal maps to the integer overload of RemoveAt.
			RemoveAt(nIndex);
		}

		/// <summary>
		/// Subscriptions go to the base COM handler helpers rather than a backing field.
		/// </summary>
		public event NotifyCubeMembersCollectionHandler OnAdd
		{
			add
			{
				Bind_OnAddComHandler(value);
			}
			remove
			{
				Revoke_OnAddComHandler(value);
			}
		}

		public event NotifyCubeMembersCollectionHandler OnDelete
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

        #region INotifyCollection (not implemented)

        event NotifyCollectionHandler<selroTo.Api.MembersArray> INotifyCollection<selroTo.Api.MembersArray>.OnAdd
        {
            add { throw new System.Exception("The method or operation is not implemented."); }
            remove { throw new System.Exception("The method or operation is not implemented."); }
        }

        event NotifyCollectionHandler<selroTo.Api.MembersArray> INotifyCollection<selroTo.Api.MembersArray>.OnDelete
        {
            add { throw new System.Exception("The method or operation is not implemented."); }
            remove { throw new System.Exception("The method or operation is not implemented."); }
        }

        #endregion
	}

	/// <summary>
	/// COM-visible reference collection for members under one parent member; unlike
	/// ReferencedCubeMembers it declares no ComSourceInterfaces attribute.
	/// </summary>
	[ComVisible(true)]
	[ComDefaultInterface(typeof(obneDor._ReferencedCubeMembers))]
    public class HierarchyCubeMembers : CubeRefProxyResolveCollection<CubeMember, selroTo.Arrays.CubeMembersArray, selroTo.Api.ReferencedCubeMembers, selroTo.Api.CubeMembersArray, NotifyCubeMembersCollectionHandler, selroTo.Api.CubeMember,
        selroTo.Api.Member>, selroTo.Api.ReferencedCubeMembers, _ReferencedCubeMembers
	{
		/// <summary>
		/// The dimension supplies both itself and its Cube to each new proxy, and parent is passed
		/// to each proxy as well.
		/// </summary>
		protected CubeDimension dimension;
		protected CubeMember parent;

		/// <summary>
		/// No cube is taken here; the cube is read from the dimension each time a proxy is created.
		/// </summary>
		public HierarchyCubeMembers(CubeDimension dimension, CubeMember parent, selroTo.Api.ReferencedCubeMembers wrappedMembers)
            : base(wrappedMembers)
		{
			this.dimension = dimension;
			this.parent = parent;
		}

		#region Thunk
		protected override NotifyCollectionHandler<selroTo.Api.CubeMembersArray> CreateThunk(NotifyCubeMembersCollectionHandler h)
		{
            return new selroTo.Api.NotifyCollectionHandler<selroTo.Api.CubeMembersArray>(new Thunk(h).Function);
		}
		class Thunk
		{
			NotifyCubeMembersCollectionHandler inner;
			public Thunk(NotifyCubeMembersCollectionHandler h)
			{
				this.inner = h;
			}
            public void Function(selroTo.Api.CubeMembersArray items)
			{
				inner((obneDor.CubeMembersArray)items);
			}
		}
		#endregion Thunk

		protected override selroTo.Api.CubeMember CreateProxyItem(selroTo.Api.CubeMember wrappedMember)
		{
			// dimension must be non-null by the time the first proxy is created, because
			// dimension.Cube is read here, and parent is passed on unchanged, including when it is
			// null.
			return new CubeMember(dimension.Cube, dimension, this, parent, wrappedMember);
		}    
		
		// Collection Functions
		bool _ReferencedCubeMembers.ContainsItem(_CubeMember t)
		{
			return Contains((selroTo.Api.CubeMember)t);
		}


		int _ReferencedCubeMembers.IndexOfItem(_CubeMember t)
		{
			return IndexOf((selroTo.Api.CubeMember)t);
		}

		_CubeMember _ReferencedCubeMembers.ItemEx(string Id, out int idx)
		{
			return (_CubeMember) ItemEx(Id, out idx);
		}


		bool _ReferencedCubeMembers.TryGetValue(string Id, out _CubeMember t)
		{
			selroTo.Api.CubeMember ot;
			bool ret = TryGetValue(Id, out ot);
			t = (obneDor._CubeMember)ot;
			return ret;
		}

		_CubeMember _ReferencedCubeMembers.get_ItemById(string Id)
		{
			return (_CubeMember) this[Id];
		}

		_CubeMember _ReferencedCubeMembers.get_ItemByIndex(int Index)
		{
			return (_CubeMember) this[Index];
		}

		_CubeMember _ReferencedCubeMembers.get_Item(object identity)
		{
			// Same dispatch as the other collections: strings select by id, and other values pass
			// through Convert.ToInt32, so 0.4 selects index 0 and null also selects index 0.
			if (identity is string) return ((_ReferencedCubeMembers) this).get_ItemById((string) identity);
			return ((_ReferencedCubeMembers) this).get_ItemByIndex(System.Convert.ToInt32(identity));
		}

		System.Collections.IEnumerator _ReferencedCubeMembers.GetEnumerator()
		{
			return GetEnumerator();
		}

		_CubeMember _ReferencedCubeMembers.Resolve(string idExpression)
		{
			return (_CubeMember) Resolve(idExpression);
		}

		_CubeMember _ReferencedCubeMembers.TryResolve(string idExpression)
		{
			return (_CubeMember) TryResolve(idExpression);
		}

		/// <summary>
		/// Out-parameter form of TryResolve for COM callers; the cast leaves Item null on failure.
		/// </summary>
		public bool TryResolveSafe(string idExpression, out _CubeMember Item)
		{
			selroTo.Api.CubeMember ot;
			bool ret = TryResolve(idExpression, out ot);
			Item = (obneDor._CubeMember)ot;
			return ret;
		}

		void _ReferencedCubeMembers.Add(_CubeMember Item)
		{
			Add((selroTo.Api.CubeMember)Item);
		}

		_CubeMember _ReferencedCubeMembers.AddByName(string name)
		{
			// The name-based Add returns the API item, which is cast to the COM member interface.
			return (_CubeMember) Add(name);
		}

		void _ReferencedCubeMembers.RemoveById(string Id)
		{
			RemoveAt(Id);
		}

		void _ReferencedCubeMembers.RemoveByIndex(int nIndex)
		{
			// Index removal uses the integer overload of RemoveAt.
			RemoveAt(nIndex);
		}

		/// <summary>
		/// Event accessors forward COM handlers to the base Bind/Revoke helpers.
		/// </summary>
		public event NotifyCubeMembersCollectionHandler OnAdd
		{
			add
			{
				Bind_OnAddComHandler(value);
			}
			remove
			{
				Revoke_OnAddComHandler(value);
			}
		}

		public event NotifyCubeMembersCollectionHandler OnDelete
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

        #region INotifyCollection (not implemented)

        event NotifyCollectionHandler<selroTo.Api.MembersArray> INotifyCollection<selroTo.Api.MembersArray>.OnAdd
        {
            add { throw new System.Exception("The method or operation is not implemented."); }
            remove { throw new System.Exception("The method or operation is not implemented."); }
        }

        event NotifyCollectionHandler<selroTo.Api.MembersArray> INotifyCollection<selroTo.Api.MembersArray>.OnDelete
        {
            add { throw new System.Exception("The method or operation is not implemented."); }
            remove { throw new System.Exception("The method or operation is not implemented."); }
        }

        #endregion
	}
}
