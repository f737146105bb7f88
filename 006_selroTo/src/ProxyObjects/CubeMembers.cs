/*
 * Presents an API cube-member collection to .NET and COM callers as a collection of CubeMember
 * proxy objects. The generic base builds a proxy cache in its constructor, with the derived
 * CreateProxyItem as the factory, and serves the wider MetaItem interfaces by casting items
 * between the narrow and wide types. CubeMembers fixes the type arguments, keeps the cube and
 * dimension that each new proxy receives, and implements _CubeMembers by casting between
 * _CubeMember and the API member type. Reads that hand out the cached list first synchronize the
 * cache with the wrapped object. COM event subscriptions go through the base Bind/Revoke helpers,
 * and a small Thunk adapts a COM handler to the API handler type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using selroTo;
using obneDor;
using selroTo.Arrays;
using selroTo.Api;
using MsAS = Microsoft.AnalysisServices;
using System.Collections;

namespace selroTo.ProxyObjects
{
    /// <summary>
    /// Type arguments pair a proxy item type with the API item type it stands for. CubeMetaItem
    /// must derive from MetaItem, so every cached item can be handed out as a MetaItem without
    /// conversion. ProxyMetaItem must be both a MetaProxy and a CubeMetaItem.
    /// </summary>
    public abstract class CubeProxyResolveCollection<ProxyMetaItem, ProxyMetaArray, MetaCollection, MetaArray, MetaArrayCom,
        CubeMetaItem,
        MetaItem>
        : ProxyResolveCollection<ProxyMetaItem, ProxyMetaArray, MetaCollection, MetaArray, MetaArrayCom, CubeMetaItem>,
        IEditableMetaCollection<MetaItem>, IObjectResolve<MetaItem>
        where ProxyMetaItem : MetaProxy, CubeMetaItem
        where ProxyMetaArray : selroTo.Arrays.MetaArray<CubeMetaItem>, MetaArray, new()                // ProxyMetaItemsArray
        where MetaCollection : IEditableMetaCollection<CubeMetaItem>, IObjectResolve<CubeMetaItem>           // WrappedMemberss
        where MetaArray : selroTo.Api.MetaArray      //WrappedMembersArray
        where CubeMetaItem : class, MetaItem              //WrappedMember
        where MetaItem : class, Meta
    {
        public CubeProxyResolveCollection(ICollectionDescription metaItem)
            : base(metaItem)
        {
            // The constructor only binds the virtual CreateProxyItem as a delegate. If the
            // delegate ran during base construction, derived fields such as cube and dimension
            // would still be null, because the derived constructor body runs after this one.
            metaItems = new CubeCollection<ProxyMetaItem, CubeMetaItem, MetaItem>(new Collection<ProxyMetaItem, CubeMetaItem>.CreateProxyItem(CreateProxyItem));
        } // ProxyMetaItems

        //####################################################################################
        //#  IEditableMetaCollection implementation
        //####################################################################################

        #region IEditableMetaCollection<MetaItem> Members

        void IEditableMetaCollection<MetaItem>.Add(MetaItem item)
        {
            // The `as` cast turns a MetaItem that is not a CubeMetaItem into null, and the typed
            // Add then receives that null rather than an InvalidCastException being thrown.
            Add(item as CubeMetaItem);
        }

        #endregion

        #region IMetaCollection<MetaItem>

        bool IMetaCollection<MetaItem>.Contains(MetaItem t)
        {
            return Contains(t as CubeMetaItem);
        }

        void IMetaCollection<MetaItem>.CopyTo(IList<MetaItem> dst)
        {
            // Synchronizing first makes the copy reflect the wrapped object's current members. The
            // cast relies on metaItems holding the CubeCollection created in the constructor.
            metaItems.Synchronize(WrappedObject);
            ((CubeCollection<ProxyMetaItem, CubeMetaItem, MetaItem>)metaItems).CopyTo(dst);
        }

        int IMetaCollection<MetaItem>.IndexOf(MetaItem t)
        {
            return IndexOf(t as CubeMetaItem);
        }

        MetaItem IMetaCollection<MetaItem>.ItemEx(string id, out int idx)
        {
            return ItemEx(id, out idx);
        }

        IList<MetaItem> IMetaCollection<MetaItem>.List
        {
            get
            {
                this.metaItems.Synchronize(WrappedObject);
                // The cache object itself is returned, cast to the wider item type, rather than a
                // snapshot copy.
                return (IList<MetaItem>)this.metaItems;
            }
        }

        bool IMetaCollection<MetaItem>.TryGetValue(string id, out MetaItem t)
        {
            // The out value is set before the lookup so the failure path still leaves it assigned,
            // with null because of the class constraint.
            t = default(MetaItem);
            CubeMetaItem value;
            if (!TryGetValue(id, out value)) return false;
            t = value;
            return true;
        }

        IList<MetaItem> IMetaCollection<MetaItem>.GetValues(IList<string> ids)
        {
            IList<CubeMetaItem> items = GetValues(ids);
            // The list is sized to the lookup result; each item converts implicitly because
            // CubeMetaItem derives from MetaItem.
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
            // Wraps the typed enumerator so each item is yielded as MetaItem.
            return new CubeTypeCastEnumerator<CubeMetaItem, MetaItem>(GetEnumerator());
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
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
    }

	/// <summary>
    /// Zbirka culanih članov
	/// </summary>
	[ComSourceInterfaces(typeof(obneDor._CubeMembersEvents))]
	[ComVisible(true)]
	[ComDefaultInterface(typeof(obneDor._CubeMembers))]
    public class CubeMembers : CubeProxyResolveCollection<CubeMember, selroTo.Arrays.CubeMembersArray, selroTo.Api.CubeMembers, selroTo.Api.CubeMembersArray, NotifyCubeMembersCollectionHandler, selroTo.Api.CubeMember,
        selroTo.Api.Member>,
        selroTo.Api.CubeMembers, _CubeMembers
	{
		/// <summary>
		/// Passed into every CubeMember proxy that CreateProxyItem builds, so each proxy knows its
		/// cube and dimension.
		/// </summary>
		protected Cube cube;
		protected CubeDimension dimension;
		
		public CubeMembers(Cube cube, CubeDimension dimension, selroTo.Api.CubeMembers dims) : base(dims)
		{
			this.cube = cube;
			this.dimension = dimension;
		}
    

        /// <summary>
        /// Gives code in this assembly the wrapped API collection under its concrete type, reading
        /// and writing the base property.
        /// </summary>
        internal selroTo.Api.CubeMembers WrappedObject
        {
            get { return base.WrappedObject; }
            set { base.WrappedObject = value; }
        }       

        // throw, use the same from global members
        selroTo.Api.Member selroTo.Api.Members.NewItem(string name) { throw new System.NotImplementedException("Use the same method in the global collection"); }
        public void InsertAt(int index, selroTo.Api.Member member) { throw new System.NotImplementedException("Use the same method in the global collection"); }
        public void InsertBefore(selroTo.Api.Member beforeMember, selroTo.Api.Member member) { throw new System.NotImplementedException("Use the same method in the global collection"); }
        public void InsertBefore(string beforeMemberId, selroTo.Api.Member member) { throw new System.NotImplementedException("Use the same method in the global collection"); }


        #region Thunk
        /// <summary>
        /// Adapts a COM-side handler to the API handler type by binding the handler inside a Thunk
        /// and exposing its Function method as the API delegate.
        /// </summary>
        protected override NotifyCollectionHandler<selroTo.Api.CubeMembersArray> CreateThunk(NotifyCubeMembersCollectionHandler h)
        {
            return new selroTo.Api.NotifyCollectionHandler<selroTo.Api.CubeMembersArray>(new Thunk(h).Function);
        }
        /// <summary>
        /// Holds the COM handler so the API callback can cast its argument before forwarding it.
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
                // The array passed by the API must also implement obneDor.CubeMembersArray;
                // otherwise this cast throws InvalidCastException inside the callback.
                inner((obneDor.CubeMembersArray)items);
            }
        }
        #endregion Thunk

        /// <summary>
        /// Factory used by the cache for each wrapped member that has no proxy yet; passing this
        /// collection links the proxy to its owner.
        /// </summary>
        protected override selroTo.Api.CubeMember CreateProxyItem(selroTo.Api.CubeMember wrappedMember)
        {
            return new CubeMember(cube, dimension, this, wrappedMember);
        }    
    


		// Collection Functions
		bool _CubeMembers.ContainsItem(_CubeMember t)
		{
			// A direct cast is used here, so a non-null argument that is not an API cube member
			// throws InvalidCastException instead of becoming null; null passes through as null.
			return Contains((selroTo.Api.CubeMember)t);
		}


		int _CubeMembers.IndexOfItem(_CubeMember t)
		{
			return IndexOf((selroTo.Api.CubeMember)t);
		}

		_CubeMember _CubeMembers.ItemEx(string Id, out int idx)
		{
			return (_CubeMember) ItemEx(Id, out idx);
		}


		bool _CubeMembers.TryGetValue(string Id, out _CubeMember t)
		{
			selroTo.Api.CubeMember ot;
			bool ret = TryGetValue(Id, out ot);
			// When the lookup fails, ot is null and the cast yields null, so t is null alongside
			// the false result.
			t = (obneDor._CubeMember)ot;
			return ret;
		}

		_CubeMember _CubeMembers.get_ItemById(string Id)
		{
			return (_CubeMember) this[Id];
		}

		_CubeMember _CubeMembers.get_ItemByIndex(int Index)
		{
			return (_CubeMember) this[Index];
		}

		_CubeMember _CubeMembers.get_Item(object identity)
		{
			// Strings select by id; any other value goes through Convert.ToInt32, so 2, 2L or 2.0
			// all select index 2, 2.6 rounds to index 3, and null converts to index 0.
			if (identity is string) return ((_CubeMembers) this).get_ItemById((string) identity);
			return ((_CubeMembers) this).get_ItemByIndex(System.Convert.ToInt32(identity));
		}

		System.Collections.IEnumerator _CubeMembers.GetEnumerator()
		{
			return GetEnumerator();
		}

		_CubeMember _CubeMembers.Resolve(string idExpression)
		{
			return (_CubeMember) Resolve(idExpression);
		}

		_CubeMember _CubeMembers.TryResolve(string idExpression)
		{
			return (_CubeMember) TryResolve(idExpression);
		}

		/// <summary>
		/// Out-parameter form of TryResolve for COM callers; on failure Item is null.
		/// </summary>
		bool _CubeMembers.TryResolveSafe(string idExpression, out _CubeMember Item)
		{
			selroTo.Api.CubeMember ot;
			bool ret = TryResolve(idExpression, out ot);
			Item = (obneDor._CubeMember)ot;
			return ret;
		}

		void _CubeMembers.Add(_CubeMember Item)
		{
			Add((selroTo.Api.CubeMember)Item);
		}


		void _CubeMembers.RemoveById(string Id)
		{
			// Removal by id maps to the base RemoveAt overload that takes a string.
			RemoveAt(Id);
		}

		void _CubeMembers.RemoveByIndex(int nIndex)
		{
			Remove(nIndex);
		}

		/// <summary>
		/// Handlers are not stored in a backing field; subscription and removal are forwarded to
		/// the base COM handler helpers.
		/// </summary>
		public event NotifyCubeMembersCollectionHandler OnAdd
		{
			add
			{
				this.Bind_OnAddComHandler(value);
			}
			remove
			{
				this.Revoke_OnAddComHandler(value);
			}
		}

		public event NotifyCubeMembersCollectionHandler OnDelete
		{
			add
			{
				this.Bind_OnDeleteComHandler(value);
			}
			remove
			{
				this.Revoke_OnDeleteComHandler(value);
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
