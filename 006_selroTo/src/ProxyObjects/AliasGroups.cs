/*
 * Wraps a selroTo.Api.AliasGroups collection and keeps the owning Dimension, so that every
 * AliasGroup proxy it builds, whether from NewItem or CreateProxyItem, is tied to that dimension
 * and to this collection as parent. COM callers use the explicit obneDor._AliasGroups members,
 * which cast their arguments to the Api types, call the generic base, and cast the results back.
 * COM OnAdd and OnDelete handlers are registered through the base Bind and Revoke methods, and
 * CreateThunk adapts each handler to the Api notification delegate.
 */
using selroTo.Api;

namespace selroTo.ProxyObjects
{
	///<seealso cref="AliasGroup"/>
	///<summary>
	///	Represents a collection of <see cref="AliasGroup">AliasGroups</see>.
	///</summary>
	[System.Runtime.InteropServices.
	ComVisible(true),
	System.Runtime.InteropServices.
	ComDefaultInterface(typeof(obneDor._AliasGroups)),
	System.Runtime.InteropServices.
	ComSourceInterfaces(typeof(obneDor._AliasGroupsEvents))]
	public class AliasGroups :
		ProxyMetaCollection
		<
			AliasGroup,
			selroTo.Arrays.AliasGroupsArray,
			selroTo.Api.AliasGroups,
			selroTo.Api.AliasGroupsArray,
			obneDor.NotifyAliasGroupsCollectionHandler,
			selroTo.Api.AliasGroup
		>,
		selroTo.Api.AliasGroups,
		obneDor._AliasGroups
	{
		/// <summary>
		/// Stays null when the parameterless constructor is used, so proxies created afterwards get
		/// a null dimension.
		/// </summary>
		Dimension dimension;
		/// <summary>
		/// Holds one COM handler so that the delegate built in CreateThunk can call it, casting the
		/// Api array to the COM array type on the way.
		/// </summary>
		private class Thunk
		{
			obneDor.NotifyAliasGroupsCollectionHandler inner;
			public Thunk ( obneDor.NotifyAliasGroupsCollectionHandler h ) { inner = h; }
			public void Function ( Api.AliasGroupsArray items )
				{	inner ((obneDor.AliasGroupsArray) items ); }
		}
		public AliasGroups () {}

		public AliasGroups( Dimension dimension, selroTo.Api.AliasGroups wrappedAliasGroups ) : base( wrappedAliasGroups )
		{
			this.dimension = dimension;
		}

		///<summary>
		///	Gets or sets the wrapped <see cref="AliasGroups"/> object.
		///</summary>
		internal selroTo.Api.AliasGroups WrappedObject
		{
			get { return base.WrappedObject; }
			set { base.WrappedObject = value; }
		}

		///<summary>
		///	Creates a new <see cref="AliasGroup"/> in this collection.
		///</summary>
		///<returns>
		///	The newly created object.
		///</returns>
		public selroTo.Api.AliasGroup NewItem ( string name )
		{
			// The wrapped collection creates the group first, and its result is then wrapped in a
			// proxy bound to this dimension and collection.
			return new AliasGroup( dimension, this, WrappedObject.NewItem( name ) );
		}

		#region _AliasGroups Members

		bool obneDor._AliasGroups.ContainsItem ( obneDor._AliasGroup t )
		{
			return Contains((selroTo.Api.AliasGroup) t );
		}

		int obneDor._AliasGroups.IndexOfItem ( obneDor._AliasGroup t )
		{
			return IndexOf(( selroTo.Api.AliasGroup) t );
		}

		obneDor._AliasGroup obneDor._AliasGroups.ItemEx ( string Id, out int idx )
		{
			return ( obneDor._AliasGroup ) ItemEx( Id, out idx );
		}

		bool obneDor._AliasGroups.TryGetValue ( string Id, out obneDor._AliasGroup t )
		{
			selroTo.Api.AliasGroup outItem;
			bool result = TryGetValue( Id, out outItem );

			// When outItem is null the cast passes null through, so t is null whenever the lookup
			// yields no item.
			t = ( obneDor._AliasGroup ) outItem;

			return result;
		}

		obneDor._AliasGroup obneDor._AliasGroups.get_ItemById ( string Id )
		{
			return ( obneDor._AliasGroup ) this[Id];
		}

		obneDor._AliasGroup obneDor._AliasGroups.get_ItemByIndex ( int Index )
		{
			return ( obneDor._AliasGroup ) this[Index];
		}

		obneDor._AliasGroup obneDor._AliasGroups.get_Item ( object identity )
		{
			// A string is looked up by id, and any other value goes through Convert.ToInt32 as an
			// index, e.g. a COM double 2.0 gives 2 and 2.5 rounds to even, also 2; values Convert
			// cannot handle throw.
			if ( identity is string )
			{
				return ((obneDor._AliasGroups) this).get_ItemById ( ( string ) identity );
			}
			else
			{
				return ((obneDor._AliasGroups) this).get_ItemByIndex ( System.Convert.ToInt32 ( identity ) );
			}
		}

		System.Collections.IEnumerator obneDor._AliasGroups.GetEnumerator ()
		{
			return GetEnumerator();
		}

		obneDor._AliasGroup obneDor._AliasGroups.NewItem ( string Name )
		{
			return ( obneDor._AliasGroup ) NewItem( Name );
		}

		void obneDor._AliasGroups.Add ( obneDor._AliasGroup Item )
		{
			Add( ( selroTo.Api.AliasGroup ) Item );
		}

		void obneDor._AliasGroups.RemoveById ( string Id )
		{
			// Both COM removals go to the base RemoveAt, with the string or int overload chosen by
			// the argument type.
			RemoveAt( Id );
		}

		void obneDor._AliasGroups.RemoveByIndex ( int nIndex )
		{
			RemoveAt( nIndex );
		}
		#endregion

		#region ComEvents Memebers

		/// <summary>
		/// Raised whenever new <see cref="AliasGroup"/>s were added to the <see cref="AliasGroups"/> collection.
		///	<para>
		///	Parameters:
		///	<para>
		/// <see cref="AliasGroupsArray"/> of <see cref="AliasGroup"/>s added.
		///	</para>
		///	</para>
		///	</summary>
		public new event obneDor.NotifyAliasGroupsCollectionHandler OnAdd
		{
			// Hides the base event so that COM handlers of the COM delegate type are bound and
			// revoked through the base methods.
			add { Bind_OnAddComHandler ( value ); }
			remove { Revoke_OnAddComHandler ( value ); }
		}

		/// <summary>
		/// Raised whenever <see cref="AliasGroup"/>s were removed from the <see cref="AliasGroups"/> collection.
		///	<para>
		///	Parameters:
		///	<para>
		/// <see cref="AliasGroupsArray"/> of <see cref="AliasGroup"/>s removed.
		///	</para>
		///	</para>
		/// </summary>
		public new event obneDor.NotifyAliasGroupsCollectionHandler OnDelete
		{
			add { Bind_OnDeleteComHandler ( value ); }
			remove { Revoke_OnDeleteComHandler ( value ); }
		}

		#endregion

		#region Abstracts

		protected override selroTo.Api.NotifyCollectionHandler<selroTo.Api.AliasGroupsArray> CreateThunk ( obneDor.NotifyAliasGroupsCollectionHandler h )
			{ return new selroTo.Api.NotifyCollectionHandler<selroTo.Api.AliasGroupsArray>( new Thunk ( h ).Function ); }

		/// <summary>
		/// Builds the proxy for an existing wrapped item in the same way that NewItem does.
		/// </summary>
		protected override selroTo.Api.AliasGroup CreateProxyItem ( selroTo.Api.AliasGroup wrappedAliasGroup )
			{ return new AliasGroup ( dimension, this, wrappedAliasGroup ); }

		#endregion
	}
}
