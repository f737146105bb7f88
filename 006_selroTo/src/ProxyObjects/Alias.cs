using selroTo.Api;

namespace selroTo.ProxyObjects
{
	///<seealso cref="Member"/>
	///<summary>
	///	Represents a member name alias in an alias group.
	///</summary>
	///<remarks>
	///	To acquire an instance of this class, call <see cref="Member.Aliases"/>.
	///</remarks>
	[System.Runtime.InteropServices.
	ComVisible(true),
	System.Runtime.InteropServices.
	ComDefaultInterface(typeof(obneDor._Alias)),
	System.Runtime.InteropServices.
	ComSourceInterfaces(typeof(obneDor._NotifyObject))
	]
	public class Alias : MetaProxy, selroTo.Api.Alias, obneDor._Alias
	{
		AliasGroup aliasGroup;
		Member member;
		/// <summary>
		/// Leaves aliasGroup and member unset; RestoreItem would then fail when dereferencing
		/// aliasGroup.
		/// </summary>
		public Alias ( CollectionProxy parentCollection ) : base ( parentCollection ) {}

		public Alias( AliasGroup aliasGroup, Member member, CollectionProxy parentCollection, selroTo.Api.Alias wrappedAlias ) : base ( parentCollection, wrappedAlias )
		{
			this.aliasGroup = aliasGroup;
			this.member = member;
		}

		///<summary>
		///	Gets or sets the wrapped <see cref="Alias"/> object.
		///</summary>
		internal selroTo.Api.Alias WrappedObject
		{
			get { return ( selroTo.Api.Alias )base.WrappedObject; }
			set { base.WrappedObject = value; }
		}

		///<summary>
		///	Gets the <see cref="Member"/> of which this object is an alias.
		///</summary>
		public virtual selroTo.Api.Member Member
		{
			get
			{
				ValidateItem();
				return member;
			}
		}

		///<summary>
		///	Gets the <see cref="AliasGroup"/> to which this object belongs.
		///</summary>
		public virtual selroTo.Api.AliasGroup Group
		{
			get
			{
				ValidateItem();
				return aliasGroup;
			}
		}

		#region DUMP

		/// <summary>
		/// Re-resolves a discarded proxy: it restores the owning group first, then looks this alias
		/// up again by its cached id.
		/// </summary>
		public override bool RestoreItem ()
		{
			if ( IsDiscarded == true && isDeleted == false )
			{
				// The group must be restored before its WrappedObject is read, otherwise the
				// lookup would go to a discarded object.
				aliasGroup.RestoreItem();
				if (  aliasGroup.IsDeleted == true )
				{
					isDeleted = true;
				}
				else
				{
					selroTo.Api.Alias a;
					aliasGroup.WrappedObject.Aliases.TryGetValue( cachedId, out a );
					// A missing id marks the proxy deleted, but WrappedObject is still assigned
					// the null result.
					if ( a == null )
					{
						isDeleted = true;
					}
					WrappedObject = a;
				}
			}

			return isDeleted == false;
		}

		protected override selroTo.GarroRen.IDumpCollection[] InternalCollections
		{
			get
			{
				// An alias owns no child collections to dump.
				return new selroTo.GarroRen.IDumpCollection[0];
			}
		}

		#endregion

		#region _Alias Members
		obneDor._Member obneDor._Alias.Member
			{ get { return ( obneDor._Member ) this.Member ;}}

		obneDor._AliasGroup obneDor._Alias.Group
			{ get { return ( obneDor._AliasGroup ) this.Group; } }

		obneDor.MetaType obneDor._Meta.MetaType
			{ get { return (obneDor.MetaType)MetaType; } }

		obneDor.MetaType obneDor._Alias.MetaType { get { return (obneDor.MetaType)MetaType; } }
		#endregion
	}
}
