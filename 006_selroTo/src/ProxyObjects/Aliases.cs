/*
 * Collection of Alias proxies over a wrapped selroTo.Api.Aliases, tied to the dimension and alias
 * group it was built for. The ProxyMetaCollection base calls CreateProxyItem to wrap each raw
 * alias, which pairs it with the dimension's member via EnsureMember. Member lookups go through
 * the dimension, and the explicit _Aliases members adapt the same operations for COM by casting
 * between Api and underscore types. COM event handlers are bound through the base, which wraps
 * each one with CreateThunk.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using obneDor;
using System.Collections;


namespace selroTo.ProxyObjects
{
    using Aliases_Base = ProxyMetaCollection
        <
            Alias, 
            selroTo.Arrays.AliasesArray,
            selroTo.Api.Aliases, 
            selroTo.Api.AliasesArray, 
            NotifyAliasesCollectionHandler, 
            selroTo.Api.Alias
        >;


	/// <summary>
	/// Collection of aliases.
	/// </summary>
    [ComDefaultInterface(typeof(_Aliases))]
    [ComSourceInterfaces(typeof(_AliasesEvents))]
    [ComVisible(true)]
	public class Aliases : Aliases_Base, selroTo.Api.Aliases, _Aliases
	{

		private AliasGroup aliasGroup = null;
		private Dimension dimension = null;


		/// <summary>
		/// Initializes a new instance of the <see cref="Aliases"/> class.
		/// </summary>
		public Aliases()
		{
		}

		/// <summary>
		/// extended constructor with possibility to
		/// initialize  wrapped collection
		/// </summary>
		public Aliases(Dimension dimension, AliasGroup aliasGroup, selroTo.Api.Aliases wrappedAliass)
			: base(wrappedAliass)
		{
			// The parameterless constructor leaves dimension and aliasGroup null; member lookups,
			// NewItem and CreateProxyItem need the values set here.
			this.dimension = dimension;
			this.aliasGroup = aliasGroup;
		}

		internal selroTo.Api.Aliases WrappedObject
		{
			get { return base.WrappedObject; }
			set { base.WrappedObject = value; }
		}

		public selroTo.Api.Member AliasToMember(string strAlias)
		{
			return dimension.EnsureMember(WrappedObject.AliasToMember(strAlias));
		}

		public selroTo.Api.Alias MemberToAlias(string strMemberId)
		{
			selroTo.Api.Alias alias = null;

			selroTo.Api.Member tmp;
			// Aliases are keyed by member, so the member is resolved first and its own Id is used
			// as the key. An unknown member and a member without an alias both give null.
			if (dimension.Members.TryGetValue(strMemberId, out tmp))
			{
				TryGetValue(tmp.Id, out alias);
			}
			return alias;
		}

		public selroTo.Api.Alias NewItem(selroTo.Api.Member member, string aliasName)
		{
			// member must be a Member proxy or the cast throws InvalidCastException; the wrapped
			// collection creates the raw alias before it is wrapped.
			return new Alias(aliasGroup, (Member)member, this, WrappedObject.NewItem(member, aliasName));
		}

        bool _Aliases.ContainsItem(_Alias t)
        {
            return this.Contains((selroTo.Api.Alias)t);
        }

        int _Aliases.IndexOfItem(_Alias t)
        {
            return this.IndexOf((selroTo.Api.Alias)t);
        }

        _Alias _Aliases.ItemEx(String Id, out int idx)
        {
            return (_Alias)this.ItemEx(Id, out idx);
        }

        bool _Aliases.TryGetValue(String Id, out _Alias t)
        {
            selroTo.Api.Alias tt;
            bool result = base.TryGetValue(Id, out tt);
            t = (_Alias)tt;
            return result;
        }

		_Alias _Aliases.get_ItemById(string Id)
		{
			return (_Alias)this[Id];
		}

		_Alias _Aliases.get_ItemByIndex(int Index)
		{
			return (_Alias)this[Index];
		}

		[System.Runtime.CompilerServices.SpecialName]
		_Alias _Aliases.get_Item(object identity)
		{
			// A string is taken as an id; anything else goes through Convert.ToInt32. A COM double
			// 2.0 selects index 2, 2.5 rounds to even and also selects 2, and a value that can't
			// be converted throws.
			if (identity is string)
				return ((_Aliases)this).get_ItemById((string)identity);
			else
				return ((_Aliases)this).get_ItemByIndex(Convert.ToInt32(identity));
		}

		IEnumerator _Aliases.GetEnumerator()
		{
			return base.GetEnumerator();
		}

        _Member _Aliases.AliasToMember(string strAlias)
        {
            return (_Member)AliasToMember(strAlias);
        }

        _Alias _Aliases.MemberToAlias(string strMemberId)
        {
            return (_Alias)MemberToAlias(strMemberId);
        }

        _Alias _Aliases.NewItem(_Member Member, string aliasName)
        {
            return (_Alias) NewItem((selroTo.Api.Member)Member, aliasName);
        }

        void _Aliases.Add(_Alias Item)
        {
            Add((selroTo.Api.Alias) Item);
        }

        void _Aliases.RemoveById(string Id)
        {
            RemoveAt(Id);
        }

        void _Aliases.RemoveByIndex(Int32 nIndex)
        {
            RemoveAt(nIndex);
        }

        public event NotifyAliasesCollectionHandler
            OnAdd
        {
            add { Bind_OnAddComHandler(value); }
            remove { Revoke_OnAddComHandler(value); }
        }


        public event NotifyAliasesCollectionHandler
            OnDelete
        {
            add { Bind_OnDeleteComHandler(value); }
            remove { Revoke_OnDeleteComHandler(value); }
        }

        protected override selroTo.Api.NotifyCollectionHandler<selroTo.Api.AliasesArray> CreateThunk(NotifyAliasesCollectionHandler h)
        {
            // Each COM handler gets its own Thunk, whose Function matches the generic handler
            // signature that the wrapped collection raises.
            return new Thunk(h).Function;
        }

        private class Thunk
        {
            private NotifyAliasesCollectionHandler inner;
            public Thunk(NotifyAliasesCollectionHandler h)
            {
                inner = h;
            }

            public void Function(selroTo.Api.AliasesArray items)
            {
                // The array raised by the wrapped collection is cast to the handler's array type;
                // a different array type throws InvalidCastException.
                inner((AliasesArray)items);
            }
        }

        protected override selroTo.Api.Alias CreateProxyItem(selroTo.Api.Alias wrappedAlias)
{
	return new Alias(aliasGroup, dimension.EnsureMember(wrappedAlias.Member), this, wrappedAlias);
}
	}
}
