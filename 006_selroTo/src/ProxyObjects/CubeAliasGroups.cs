using selroTo.Api;

using System;
namespace selroTo.ProxyObjects
{
	///<seealso cref="AliasGroup"/>
	///<seealso cref="CubeAliasGroup"/>
	///<seealso cref="AliasGroups"/>
	///<summary>
	///	Represents a collection of <see cref="AliasGroup">AliasGroups</see> in a dimension.
	///</summary>
	[System.Runtime.InteropServices.
	ComVisible(true),
	System.Runtime.InteropServices.
	ComDefaultInterface(typeof(obneDor._CubeAliasGroups)),
	System.Runtime.InteropServices.
	ComSourceInterfaces(typeof(obneDor._CubeAliasGroupsEvents))]
	public class CubeAliasGroups :
		CubeProxyMetaCollection
		<
			CubeAliasGroup,
			selroTo.Arrays.CubeAliasGroupsArray,
			selroTo.Api.CubeAliasGroups,
			selroTo.Api.CubeAliasGroupsArray,
			obneDor.NotifyCubeAliasGroupsCollectionHandler,
			selroTo.Api.CubeAliasGroup,
			selroTo.Api.AliasGroup
		>,
		selroTo.Api.CubeAliasGroups,
		obneDor._CubeAliasGroups
	{
		CubeDimension dimension;

		/// <summary>
		/// Same adapter as in AliasGroups, but for the cube-level collection and its array type.
		/// </summary>
		private class Thunk
		{
			obneDor.NotifyCubeAliasGroupsCollectionHandler inner;
			public Thunk ( obneDor.NotifyCubeAliasGroupsCollectionHandler h ) { inner = h; }
			public void Function ( selroTo.Api.CubeAliasGroupsArray items )
				{	inner( ( obneDor.CubeAliasGroupsArray ) items); }
		}

		/// <summary>
		/// Constructor of <see cref="CubeAliasGroups"/>, normally used from scripting.
		///	</summary>
		///	<param name="dimension">Dimension owning this collection</param>
		///	<param name="wrappedCubeAliasGroups">The actual <see cref="CubeAliasGroups"/> collection objet</param>
		public CubeAliasGroups( CubeDimension dimension, selroTo.Api.CubeAliasGroups wrappedCubeAliasGroups ) : base ( wrappedCubeAliasGroups )
		{
			this.dimension = dimension;
		}

		///<summary>
		///	Gets the wrapped <see cref="CubeAliasGroups"/> object.
		///</summary>
		internal new selroTo.Api.CubeAliasGroups WrappedObject
		{
			get { return base.WrappedObject; }
			set { base.WrappedObject = value; }
		}

		///<summary>
		/// Creates a new <see cref="CubeAliasGroup"/> in this collection.
		///	<para>
		///	Parameters:
		///	<para>
		///	name -- name of the group
		///	</para>
		///	</para>
		///	</summary>
		///	<returns>The newly created object</returns>
		public selroTo.Api.CubeAliasGroup NewItem ( String name )
		{
			// Returns a new uncached proxy around the engine-created group; the base class's item
			// cache is not consulted here.
			return new CubeAliasGroup ( dimension, this, WrappedObject.NewItem ( name ) );
		}

		#region Abstracts
		protected override selroTo.Api.NotifyCollectionHandler<selroTo.Api.CubeAliasGroupsArray> CreateThunk ( obneDor.NotifyCubeAliasGroupsCollectionHandler h )
			{ return new selroTo.Api.NotifyCollectionHandler<selroTo.Api.CubeAliasGroupsArray>( new Thunk ( h ).Function ); }

		protected override selroTo.Api.CubeAliasGroup CreateProxyItem ( selroTo.Api.CubeAliasGroup wrappedCubeAliasGroup )
			{ return new CubeAliasGroup ( dimension, this, wrappedCubeAliasGroup ); }
		#endregion

		#region _CubeAliasGroups

		/// <summary>
		/// Satisfies the inherited AliasGroups contract by returning the cube-typed item, which is
		/// also an AliasGroup.
		/// </summary>
		selroTo.Api.AliasGroup selroTo.Api.AliasGroups.NewItem ( string name ) { return NewItem ( name ); }

		#region _CubeAliasGroups members
		bool obneDor._CubeAliasGroups.ContainsItem ( obneDor._CubeAliasGroup t )
			{ return Contains ( ( selroTo.Api.CubeAliasGroup ) t ); }

		int obneDor._CubeAliasGroups.IndexOfItem ( obneDor._CubeAliasGroup t )
			{ return IndexOf( ( selroTo.Api.CubeAliasGroup ) t ); }

		obneDor._CubeAliasGroup obneDor._CubeAliasGroups.ItemEx ( string Id, out int idx )
			{ return ( obneDor._CubeAliasGroup ) ItemEx ( Id, out idx ); }

		bool obneDor._CubeAliasGroups.TryGetValue ( string Id, out obneDor._CubeAliasGroup t )
		{
			selroTo.Api.CubeAliasGroup outCubeAliasGroup;
			bool result = TryGetValue( Id, out outCubeAliasGroup );

			t = ( obneDor._CubeAliasGroup ) outCubeAliasGroup;

			return result;
		}

		obneDor._CubeAliasGroup obneDor._CubeAliasGroups.get_ItemById ( string Id )
			{ return ( obneDor._CubeAliasGroup ) this[Id]; }

		obneDor._CubeAliasGroup obneDor._CubeAliasGroups.get_ItemByIndex ( int Index )
			{ return ( obneDor._CubeAliasGroup ) this[Index]; }

		/// <summary>
		/// Dispatch by runtime type: strings are ids and everything else is converted to an index.
		/// </summary>
		obneDor._CubeAliasGroup obneDor._CubeAliasGroups.get_Item ( object identity )
		{
			if ( identity is string )
			{
				return ((obneDor._CubeAliasGroups) this).get_ItemById  ( ( string ) identity );
			}
			else
			{
				return ((obneDor._CubeAliasGroups) this).get_ItemByIndex  ( System.Convert.ToInt32 ( identity ) );
			}
		}

		System.Collections.IEnumerator obneDor._CubeAliasGroups.GetEnumerator ()
			{ return GetEnumerator (); }

		/// <summary>
		/// The COM signature returns the base alias group interface, so callers get the cube group
		/// viewed through _AliasGroup.
		/// </summary>
		obneDor._AliasGroup obneDor._CubeAliasGroups.NewItem ( string Name )
			{ return ( obneDor._AliasGroup ) NewItem ( Name ); }

		void obneDor._CubeAliasGroups.Add ( obneDor._CubeAliasGroup Item )
			{ Add( ( selroTo.Api.CubeAliasGroup ) Item); }

		void obneDor._CubeAliasGroups.RemoveById ( string Id )
			{ RemoveAt ( Id ); }

		void obneDor._CubeAliasGroups.RemoveByIndex ( int nIndex )
			{ RemoveAt ( nIndex ); }
		#endregion

		#region ComEvents Memebers

		/// <summary>
		/// Raised whenever new <see cref="CubeAliasGroup"/>s were added to the <see cref="CubeAliasGroups"/> collection.
		///	<para>
		///	Parameters:
		///	<para>
		/// <see cref="AliasGroupsArray"/> of <see cref="CubeAliasGroup"/>s added.
		///	</para>
		///	</para>
		///	</summary>
		public new event obneDor.NotifyCubeAliasGroupsCollectionHandler OnAdd
		{
			add { Bind_OnAddComHandler ( value ); }
			remove { Revoke_OnAddComHandler ( value ); }
		}

		/// <summary>
		/// Raised whenever <see cref="CubeAliasGroup"/>s were removed from the <see cref="CubeAliasGroups"/> collection.
		///	<para>
		///	Parameters:
		///	<para>
		/// <see cref="AliasGroupsArray"/> of <see cref="CubeAliasGroup"/>s removed.
		///	</para>
		///	</para>
		/// </summary>
		public new event obneDor.NotifyCubeAliasGroupsCollectionHandler OnDelete
		{
			add { Bind_OnDeleteComHandler ( value ); }
			remove { Revoke_OnDeleteComHandler ( value ); }
		}

		/// <summary>
		/// The plain AliasGroups events always throw here; subscribers have to use the cube-typed
		/// OnAdd and OnDelete instead.
		/// </summary>
		event selroTo.Api.NotifyCollectionHandler<selroTo.Api.AliasGroupsArray> selroTo.Api.INotifyCollection<selroTo.Api.AliasGroupsArray>.OnAdd
		{
			add	{ throw new Exception ( "The method or operation is not implemented."); }
			remove	{ throw new Exception ( "The method or operation is not implemented."); }
		}

		/// <summary>
		/// Any add or remove on this untyped event throws, so generic INotifyCollection code cannot
		/// subscribe to this collection.
		/// </summary>
		event selroTo.Api.NotifyCollectionHandler<selroTo.Api.AliasGroupsArray> selroTo.Api.INotifyCollection<selroTo.Api.AliasGroupsArray>.OnDelete
		{
			add	{ throw new Exception ( "The method or operation is not implemented."); }
			remove	{ throw new Exception ( "The method or operation is not implemented."); }
		}

		#endregion
		#endregion
	}
}
