using selroTo.Api;

namespace selroTo.ProxyObjects
{
	///<seealso cref="CubeMember"/>
	///<seealso cref="CubeAliasGroup"/>
	///<summary>
	///	Represents a cube member name alias in an alias group.
	///</summary>
	///<remarks>
	///	To acquire an instance of this class, call <see cref="CubeMember.Aliases"/>.
	///</remarks>
	[System.Runtime.InteropServices.
	ComVisible(true),
	System.Runtime.InteropServices.
	ComDefaultInterface(typeof(obneDor._CubeAlias)),
	System.Runtime.InteropServices.
	ComSourceInterfaces(typeof(obneDor._NotifyObject))]
	public class CubeAlias : Alias, selroTo.Api.CubeAlias, obneDor._CubeAlias
	{
		///<summary>
		///	Provides further construction of base object.
		///	Do not use this constructor, use the other ones (derived classes).
		///</summary>
		public CubeAlias( CollectionProxy parentCollection ) : base ( parentCollection ) { }

		///<summary>
		///	Provides further construction of base object.
		///	Do not use this constructor, use the other ones (derived classes).
		///</summary>
		public CubeAlias( CubeAliasGroup aliasGroup, CubeMember member, CollectionProxy parentCollection, selroTo.Api.CubeAlias wrappedAlias ) : base( aliasGroup, member, parentCollection, wrappedAlias ) { }

		/// <summary>
		/// Hides the base property and casts, so it throws if the base holds a non-cube alias.
		/// </summary>
		internal new selroTo.Api.CubeAlias WrappedObject
		{
			get { return ( selroTo.Api.CubeAlias ) base.WrappedObject; }
			set { base.WrappedObject = value; }
		}

		///<summary>
		///	Gets the cube <see cref="Member"/> of which this object is an alias.
		///</summary>
		public new selroTo.Api.CubeMember Member
		{
			// Both the stored member and the group come from the cube-typed constructor, so these
			// casts hold for proxies built that way.
			get { return ( selroTo.Api.CubeMember ) base.Member; }
		}

		///<summary>
		///	Gets the <see cref="AliasGroup"/> to which this object belongs.
		///</summary>
		public new selroTo.Api.CubeAliasGroup Group
		{
			get { return ( selroTo.Api.CubeAliasGroup ) base.Group; }
		}

		/// <summary>
		/// The plain Alias interface members are routed to the cube-typed properties, so both views
		/// return the same objects.
		/// </summary>
		selroTo.Api.AliasGroup selroTo.Api.Alias.Group { get { return Group; } }
		selroTo.Api.Member selroTo.Api.Alias.Member { get { return this.Member; } }

		#region _Alias Members
		obneDor._CubeMember obneDor._CubeAlias.Member
			{ get { return ( obneDor._CubeMember ) this.Member ;}}

		obneDor._CubeAliasGroup obneDor._CubeAlias.Group
			{ get { return ( obneDor._CubeAliasGroup ) this.Group; } }

		obneDor.MetaType obneDor._Meta.MetaType
			{ get { return (obneDor.MetaType)MetaType; } }

		obneDor.MetaType obneDor._CubeAlias.MetaType { get { return (obneDor.MetaType)MetaType; } }
		#endregion
	}
}
