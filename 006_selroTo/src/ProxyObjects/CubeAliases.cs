/*
 * Collection of CubeAlias proxies over a wrapped selroTo.Api.CubeAliases, bound to a cube
 * dimension and a cube alias group. The CubeProxyMetaCollection base builds proxies through
 * CreateProxyItem and also exposes the items as plain Alias values. This class implements
 * selroTo.Api.Aliases by forwarding to its cube-typed members, so it can stand where a plain alias
 * collection is expected. The _CubeAliases members adapt the same operations for COM, and COM
 * event handlers are bound through the base using CreateThunk.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using obneDor;
using selroTo.GarroRen;
using selroTo.Api;
using selroTo.Arrays;

using System.Collections;

namespace selroTo.ProxyObjects
{
	using CubeAliases_Base = CubeProxyMetaCollection<CubeAlias, selroTo.Arrays.CubeAliasesArray, selroTo.Api.CubeAliases, selroTo.Api.CubeAliasesArray, NotifyCubeAliasesCollectionHandler, selroTo.Api.CubeAlias, selroTo.Api.Alias >;

	/// <summary>
	/// The collection of the Cube alias
	/// </summary>
    [ComDefaultInterface(typeof(_CubeAliases))]
    [ComSourceInterfaces(typeof(_CubeAliasesEvents))]
    [ComVisible(true)]
    public class CubeAliases 
        : 
        CubeAliases_Base,

        selroTo.Api.CubeAliases,
        _CubeAliases,
        selroTo.Api.Aliases
	{

		CubeAliasGroup aliasGroup = null;
        CubeDimension dimension = null;


        public CubeAliases(CubeDimension dimension, CubeAliasGroup aliasGroup, selroTo.Api.CubeAliases wrappedCubeAliases)
            : base( wrappedCubeAliases)
		{
			// dimension and aliasGroup are needed by member lookups and by every path that builds
			// a CubeAlias proxy.
			this.dimension = dimension;
			this.aliasGroup = aliasGroup;
		}

        internal new selroTo.Api.CubeAliases WrappedObject
		{
			get { return base.WrappedObject; }
			set { base.WrappedObject = value; }
		}

		public selroTo.Api.CubeMember AliasToMember(string strAlias)
		{
			return dimension.EnsureMember(WrappedObject.AliasToMember(strAlias));
		}

		public selroTo.Api.CubeAlias MemberToAlias(string strMemberId)
		{
			selroTo.Api.CubeAlias alias = null;

			selroTo.Api.CubeMember tmp;
			// The member id is resolved through the dimension first, and the member's own Id
			// becomes the alias key; null comes back if either lookup fails.
			if (dimension.Members.TryGetValue(strMemberId, out tmp))
			{
				TryGetValue(tmp.Id, out alias);
			}
			return alias;
		}

		public selroTo.Api.CubeAlias NewItem(selroTo.Api.Alias dbAlias)
		{
			// This path takes the member from dbAlias and casts it to CubeMember, throwing
			// InvalidCastException if it is not one. The two-argument NewItem instead maps the
			// member through EnsureMember.
			return new CubeAlias( aliasGroup, (CubeMember) dbAlias.Member, this, WrappedObject.NewItem(dbAlias));
		}

        #region selroTo.Api.Aliases Members

		selroTo.Api.Member selroTo.Api.Aliases.AliasToMember(string strAlias)
		{
			return this.AliasToMember(strAlias);
		}

		selroTo.Api.Alias selroTo.Api.Aliases.MemberToAlias(string strMemberId)
		{
			return this.MemberToAlias(strMemberId);
		}

		/// <summary>
		/// The wrapped collection creates the alias; the result is wrapped as a cube alias.
		/// </summary>
		public selroTo.Api.Alias NewItem(selroTo.Api.Member member, string aliasName)
		{
			// The wrapped result must be a CubeAlias or the cast throws InvalidCastException;
			// CreateProxyItem then pairs it with the member from the dimension.
			return CreateProxyItem((selroTo.Api.CubeAlias)WrappedObject.NewItem(member, aliasName));
		}

		#endregion

        bool _CubeAliases.ContainsItem(_CubeAlias t)
        {
            return Contains((selroTo.Api.CubeAlias)t);
        }

        int _CubeAliases.IndexOfItem(_CubeAlias t)
        {
            return IndexOf((selroTo.Api.CubeAlias)t);
        }

        _CubeAlias _CubeAliases.ItemEx(String Id, out int idx)
        {
            return (_CubeAlias)ItemEx(Id, out idx);
        }

        bool _CubeAliases.TryGetValue(String Id, out _CubeAlias t)
        {
            selroTo.Api.CubeAlias tt;
            bool result = base.TryGetValue(Id, out tt);
            t = (_CubeAlias)tt;
            return result;
        }

		_CubeAlias _CubeAliases.get_ItemById(string Id)
		{
			return (_CubeAlias)this[Id];
		}

		_CubeAlias _CubeAliases.get_ItemByIndex(int Index)
		{
			return (_CubeAlias)this[Index];
		}

		[System.Runtime.CompilerServices.SpecialName]
		_CubeAlias _CubeAliases.get_Item(object identity)
		{
			// Strings select by id; any other value is converted with Convert.ToInt32, so 3.0 from
			// COM means index 3 and a non-numeric object throws.
			if (identity is string)
				return ((_CubeAliases)this).get_ItemById((string)identity);
			else
				return ((_CubeAliases)this).get_ItemByIndex(Convert.ToInt32(identity));
		}

		IEnumerator _CubeAliases.GetEnumerator()
		{
			return base.GetEnumerator();
		}

        _CubeMember _CubeAliases.AliasToMember(string strAlias)
        {
            return (_CubeMember)AliasToMember(strAlias);
        }

        _CubeAlias _CubeAliases.MemberToAlias(string strMemberId)
        {
            return (_CubeAlias)MemberToAlias(strMemberId);
        }

        _CubeAlias _CubeAliases.NewItem(_Alias dbAlias)
        {
            return (_CubeAlias) NewItem((selroTo.Api.Alias) dbAlias);
        }

        void _CubeAliases.Add(_CubeAlias Item)
        {
            Add((selroTo.Api.CubeAlias)Item);
        }

        void _CubeAliases.RemoveById(string Id)
        {
            // RemoveById and RemoveByIndex both go to the base RemoveAt overloads, by id string
            // and by position.
            RemoveAt(Id);
        }

        void _CubeAliases.RemoveByIndex(Int32 nIndex)
        {
            RemoveAt(nIndex);
        }

        public event NotifyCubeAliasesCollectionHandler
            OnAdd
        {
            add { Bind_OnAddComHandler(value); }
            remove { Revoke_OnAddComHandler(value); }
        }


        public event NotifyCubeAliasesCollectionHandler
            OnDelete
        {
            add { Bind_OnDeleteComHandler(value); }
            remove { Revoke_OnDeleteComHandler(value); }
        }


        protected override selroTo.Api.NotifyCollectionHandler<selroTo.Api.CubeAliasesArray> CreateThunk(NotifyCubeAliasesCollectionHandler h)
        {
            // A new Thunk per handler adapts the COM handler to the generic collection handler
            // that the base binds.
            return new Thunk(h).Function;
        }

		#region Thunk Class
		private class Thunk
		{
			private NotifyCubeAliasesCollectionHandler inner;
			public Thunk(NotifyCubeAliasesCollectionHandler h)
			{
				inner = h;
			}

			public void Function(selroTo.Api.CubeAliasesArray items)
			{
				// The raised array is cast to the COM array type; any other array type throws
				// InvalidCastException.
				inner((obneDor.CubeAliasesArray)items);
			}
		}
		#endregion

		#region Overrides

		//
		// Summary:
		//     Generates a new wrapper item in the collection based on a physical db principal
        protected override selroTo.Api.CubeAlias CreateProxyItem(selroTo.Api.CubeAlias wrappedCubeAlias)
		{
			// Called by the base when a wrapped cube alias needs a proxy, including through the
			// CubeCollection factory set in the base constructor.
			return new CubeAlias(aliasGroup, dimension.EnsureMember(wrappedCubeAlias.Member), this, wrappedCubeAlias);
		}

		#endregion



		#region INotifyCollection<AliasesArray> Members

		event selroTo.Api.NotifyCollectionHandler<selroTo.Api.AliasesArray> selroTo.Api.INotifyCollection<selroTo.Api.AliasesArray>.OnAdd
		{
			add { throw new Exception("The method or operation is not implemented."); }
			remove { throw new Exception("The method or operation is not implemented."); }
		}

		event selroTo.Api.NotifyCollectionHandler<selroTo.Api.AliasesArray> selroTo.Api.INotifyCollection<selroTo.Api.AliasesArray>.OnDelete
		{
			add { throw new Exception("The method or operation is not implemented."); }
			remove { throw new Exception("The method or operation is not implemented."); }
		}

		#endregion
	}
}
