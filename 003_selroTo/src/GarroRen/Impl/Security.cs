namespace selroTo.GarroRen.Impl
{
	using System;
	using selroTo.Tcp.DTO;
	using selroTo.Api;
	using selroTo.Tcp.RW;

	//interface of SecurityUser
	//=======================================================================
	internal class SecurityUser : SecurityPrincipal, selroTo.Api.SecurityUser
	{
		//Creates a new user outside the scope of storing it in the 
		//metabase. Only for internal use when reading data from the 
		//database.
		public SecurityUser (DB db, selroTo.Tcp.DTO.SecurityGroup gr) : base (db, gr)
		{
		}

		/// <summary>
		/// Creates a principal of type User.
		/// </summary>
		public SecurityUser(DB db, string name, string password)
			: base(db, name, password, PrincipalType.User)
		{
		}

		public void ChangePassword(string oldPassword, string newPassword)
		{
			((selroToConnection)Database.Connection).Proxy.ChangePassword(Name, oldPassword, newPassword);
		}
	}

	//=======================================================================
	//Cube AccessRight implementation
	//=======================================================================
	//interface of CubeAccessRightGroup
	
	internal class CubeAccessRightGroup : AccessRight, selroTo.Api.CubeAccessRightGroup, IReadCreator
	{
		///<summary>
		///Creates a new CubeAccessRightGroup
		///</summary>
		///<param name="group">the group that gets the access right</param>
		///<param name="cube">the cube for witch to create the AccessRightGroup</param>
		///<param name="metaAccess">the access mask</param> 
		///<param name="intId">the intId of the accessrigt group when read from server</param>
		public CubeAccessRightGroup(selroTo.Api.SecurityGroup group, selroTo.Api.Cube cube, 
			selroTo.Api.MetaAccess metaAccess, uint intId ) : base(group as SecurityPrincipal, cube, metaAccess, intId)
		{
		}

		/// <summary>
		/// Builds an object that is filled later from server data; the principal and access come
		/// from the read.
		/// </summary>
		protected CubeAccessRightGroup(selroTo.Api.Cube target, SecurityPrincipals principals) : base(target, principals)
		{
		}


		public selroTo.Api.MetaAccess Access
		{
			get
			{
				return base.Access;
			}
			set
			{
				// Casting any integer to the enum compiles, so undefined values are rejected here,
				// before base.Access is written.
				if(!Enum.IsDefined(typeof(selroTo.Api.MetaAccess), value))
				{
					throw new ArgumentException("Value doesn't exist in the enumeration");
				}
				base.Access = value; 
			}
		}

		///<summary>
		///Gets the group this cube belongs to
		///</summary>
		///<returns>The read-only group</returns>
		public selroTo.Api.SecurityGroup Principal
		{
			get
			{  return (selroTo.Api.SecurityGroup)(object)base.Principal;	 }
		}

		///<summary>
		///Gets the target this cube belongs to
		///</summary>
		///<returns>The read-only cube</returns>
		public selroTo.Api.Cube Target
		{
			get
			{ return (selroTo.Api.Cube)(object)base.Target;	 }
		}

		public	 selroTo.Api.FactAccess GetAccessToPoint(selroTo.Api.Coordinate factPoint)
		{
			// Asks the server on every call; nothing is cached. The cast throws if the connection
			// is not a selroToConnection.
			return ((selroToConnection)(Target.Database.Connection)).Proxy.GetAccessToPoint(this, factPoint);
		}

		public static IReadCreator CreateReadCreator(selroTo.Api.Cube target, SecurityPrincipals principals)
		{
			return new CubeAccessRightGroup(target, principals);
		}

		//--------------------------------------------------------------------------
		// IReadCreator Implementation
		//--------------------------------------------------------------------------
		public	 IRead CreateReader()
		{
			// Each call returns a fresh instance with the same target and principals, so every
			// read fills its own object.
			return new CubeAccessRightGroup(Target, principals);
		}

	}
	
	//=======================================================================
	// Dimension AccessRight implementation
	//=======================================================================
	internal class DimensionAccessRightGroup : AccessRight, selroTo.Api.DimensionAccessRightGroup, IReadCreator
	{
		///<summary>
		///Creates a new DimensionAccessRightGroup
		///</summary>
		///<param name="group">the group that gets the access right</param>
		///<param name="Dimension">the Dimension for witch to create the AccessRightGroup</param>
		///<param name="metaAccess">the access mask</param> 
		///<param name="intId">the intId of the accessrigt group when read from server</param>
		public DimensionAccessRightGroup(selroTo.Api.SecurityGroup group, 
			selroTo.Api.Dimension Dimension, selroTo.Api.MetaAccess metaAccess, uint intId 
			) : base(group as SecurityPrincipal, Dimension, metaAccess, intId)
		{
		}

		/// <summary>
		/// Builds an object that is filled later from server data; the principal and access come
		/// from the read.
		/// </summary>
		protected DimensionAccessRightGroup(selroTo.Api.Dimension target, SecurityPrincipals principals) : base(target, principals)
		{
		}


		public selroTo.Api.MetaAccess Access
		{
			get
			{
				return base.Access;
			}
			set
			{
				// Casting any integer to the enum compiles, so undefined values are rejected here,
				// before base.Access is written.
				if(!Enum.IsDefined( typeof(selroTo.Api.MetaAccess), value) )
				{
					throw new ArgumentException("Value doesn't exist in the enumeration");
				}
				base.Access = value; 
			}
		}

		///<summary>
		///Gets the group this Dimension belongs to
		///</summary>
		///<returns>The read-only group</returns>
		public selroTo.Api.SecurityGroup Principal
		{
			get
			{ return (selroTo.Api.SecurityGroup)(object)base.Principal;	 }
		}

		///<summary>
		///Gets the target this Dimension belongs to
		///</summary>
		///<returns>The read-only Dimension</returns>
		public selroTo.Api.Dimension Target
		{
			get
			{	return (selroTo.Api.Dimension)(object)base.Target;	}
		}

		public static IReadCreator CreateReadCreator(selroTo.Api.Dimension target, SecurityPrincipals principals)
		{
			return new DimensionAccessRightGroup(target, principals);
		}


		//--------------------------------------------------------------------------
		// IReadCreator Implementation
		//--------------------------------------------------------------------------
		public	 IRead CreateReader()
		{
			// Each call returns a fresh instance with the same target and principals, so every
			// read fills its own object.
			return new DimensionAccessRightGroup(Target, principals);
		}
	}
	
}
