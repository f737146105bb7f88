/*
 * Wraps security objects from selroTo.Api (users, group memberships, group access rights on cubes,
 * dimensions and slices, cube fact-security rules, and servers) as COM-visible proxies that also
 * implement the matching obneDor interfaces. Most members call ValidateItem and then forward to
 * the typed WrappedObject, and each obneDor member converts between the two type families by plain
 * casts. When a proxy is discarded, RestoreItem rebinds it by cachedId: most proxies first restore
 * their parent (database, group, cube, dimension or slice) and search that parent's collection,
 * while Server searches its Servers collection directly. If the parent or the item cannot be
 * found, the proxy marks itself deleted. The Principal getters build a group or user proxy once
 * and afterwards only rebind that proxy's wrapped object.
 */
using System;
using selroTo.Api;
using selroTo.GarroRen;

namespace selroTo.ProxyObjects
{
	/// <summary>
	/// Proxy for a database user; principal behaviour comes from SecurityPrincipal, and this class
	/// adds password changes and a restore that goes through the owning database's user collection.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ComSourceInterfaces(typeof(obneDor._NotifyObject))]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor._SecurityUser))]
	public class SecurityUser : SecurityPrincipal, selroTo.Api.SecurityUser,
		obneDor._SecurityUser
	{
		/// <summary>
		/// Used without a parent collection, as AccessRight.Principal does when it wraps a user
		/// found on an access right.
		/// </summary>
		public SecurityUser(Database db, selroTo.Api.SecurityUser wrappedObject)
			: base(db, wrappedObject)
		{		}
		public SecurityUser(Database db, selroTo.ProxyObjects.CollectionProxy parentCollection, selroTo.Api.SecurityUser wrappedObject)
			: base(db, parentCollection, wrappedObject)
		{		}
		/// <summary>
		/// Typed view of the base wrapped object; the getter's cast throws if the base holds a
		/// different Api type, and the setter writes through to the base so both views always share
		/// one reference.
		/// </summary>
		internal new selroTo.Api.SecurityUser WrappedObject
		{
			get { return ((selroTo.Api.SecurityUser)(base.WrappedObject));}
			set { base.WrappedObject = value; }
		}

		#region SecurityUser interface implementation


		/// <summary>
		/// ValidateItem runs first so the password change reaches the currently bound user rather
		/// than a stale one.
		/// </summary>
		public void ChangePassword(string oldPassword, string newPassword)
		{
			ValidateItem();
			WrappedObject.ChangePassword(oldPassword, newPassword);

		}

		#endregion // SecurityUser interface implementation
		/// <summary>
		/// Custom logic for restoring SecurityUsers - the database is restored first,
		/// then the user is looked up again in the database's user collection;
		/// if it is not found there, the wrapper is considered deleted.
		/// </summary>
		public override bool RestoreItem() 
		{
			// Only a discarded proxy that is not yet deleted re-resolves; once isDeleted is set it
			// stays set, and every later call returns false.
			if(IsDiscarded && !isDeleted)
			{
				// The database is restored first because the lookup below reads db.WrappedObject,
				// which is only current after that restore.
				db.RestoreItem();
				if(db.IsDeleted)
				{
					isDeleted = true;
					return !isDeleted;
				}
				selroTo.Api.SecurityUser validObj;
				// The return value of TryGetValue is ignored; a missed key leaves validObj null,
				// and the null check below turns that into deletion.
				db.WrappedObject.Security.Users.TryGetValue(this.cachedId, out validObj);
				if(validObj == null)
					isDeleted = true;
				// Assigned even when null, so a deleted proxy no longer holds the stale user
				// object.
				this.WrappedObject = validObj;
			}
			return !isDeleted;
		}


		obneDor._Database obneDor._SecurityUser.Database
		{
			get { return this.db; }
		}
		/// <summary>
		/// Converts by numeric cast, so each Api PrincipalType value maps to the obneDor value with
		/// the same number.
		/// </summary>
		obneDor.PrincipalType obneDor._SecurityUser.Type
		{
			get { return (obneDor.PrincipalType)this.Type; }
		}


		/// <summary>
		/// Both the _Meta and _SecurityUser versions of MetaType are implemented explicitly and
		/// return the same value.
		/// </summary>
		obneDor.MetaType obneDor._Meta.MetaType
		{
			get { return (obneDor.MetaType)this.MetaType; }
		}

		obneDor.MetaType obneDor._SecurityUser.MetaType
		{
			get { return (obneDor.MetaType)this.MetaType; }
		}
	}
	
	/// <summary>
	/// Proxy for one user's membership in a group; it derives from SecurityUser but restores
	/// through the owning group instead of the database.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ComSourceInterfaces(typeof(obneDor._NotifyObject))]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor._SecurityGroupUser))]
	public class SecurityGroupUser : SecurityUser, selroTo.Api.SecurityGroupUser,
		obneDor._SecurityGroupUser
	{
		/// <summary>
		/// The group proxy that owns this membership; RestoreItem depends on it.
		/// </summary>
		private SecurityGroup group;
		/// <summary>
		/// The user as handed to the constructor; User returns it unchanged, and it is never
		/// rebound on restore.
		/// </summary>
		private selroTo.Api.SecurityUser user;
		/// <summary>
		/// group.Database is read in the base call, so a null group throws before the body runs.
		/// </summary>
		public SecurityGroupUser(SecurityGroup group, selroTo.Api.SecurityUser user, CollectionProxy parentCollection, selroTo.Api.SecurityGroupUser wrappedObject)
			: base(group.Database, parentCollection, wrappedObject)
		{
			this.group = group;
			this.user = user;
		}
		internal new selroTo.Api.SecurityGroupUser WrappedObject
		{
			get { return ((selroTo.Api.SecurityGroupUser)(base.WrappedObject));}
			set { base.WrappedObject = value; }
		}
		#region SecurityGroupUser interface implementation


		/// <summary>
		/// Group and User skip ValidateItem and return the stored references even after the
		/// membership is deleted.
		/// </summary>
		public selroTo.Api.SecurityGroup Group
		{
			get { return this.group; }
		}


		public selroTo.Api.SecurityUser User
		{
			get { return this.user; }
		}
		#endregion // SecurityGroupUser interface implementation

		public override bool RestoreItem()
		{
			if(IsDiscarded && !isDeleted)
			{
				// A false result means the group itself is gone, so the membership cannot exist
				// either.
				if(!this.group.RestoreItem())
				{
					isDeleted = true;
					return !isDeleted;
				}
				selroTo.Api.SecurityGroupUser validObj;
				// The membership is searched by cachedId in the restored group's Users collection;
				// a miss leaves validObj null.
				this.group.WrappedObject.Users.TryGetValue(cachedId, out validObj);
				if(validObj == null)
					isDeleted = true;
				this.WrappedObject = validObj;
			}
			return !isDeleted;
		}

		obneDor._Database obneDor._SecurityGroupUser.Database
		{
			get { return this.db; }
		}
		obneDor.PrincipalType obneDor._SecurityGroupUser.Type
		{
			get { return (obneDor.PrincipalType)this.Type; }
		}

		obneDor._SecurityGroup obneDor._SecurityGroupUser.Group
		{
			// The cast to the COM interface succeeds only when the stored group object implements
			// obneDor._SecurityGroup.
			get { return (obneDor._SecurityGroup)this.Group; }
		}

		obneDor._SecurityUser obneDor._SecurityGroupUser.User
		{
			// The stored user is whatever object was passed to the constructor, so this cast fails
			// unless that object implements obneDor._SecurityUser.
			get { return (obneDor._SecurityUser)this.User; }
		}
		
		obneDor.MetaType obneDor._Meta.MetaType
		{
			get { return (obneDor.MetaType)this.MetaType; }
		}

		obneDor.MetaType obneDor._SecurityGroupUser.MetaType
		{
			get { return (obneDor.MetaType)this.MetaType; }
		}
	}

	/// <summary>
	/// Abstract base for an access right that links a principal to a target; subclasses supply
	/// Target.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ComSourceInterfaces(typeof(obneDor._NotifyObject))]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor._AccessRight))]
	public abstract class AccessRight : MetaProxy, selroTo.Api.AccessRight,
		obneDor._AccessRight
	{
		protected Database db;
		/// <summary>
		/// May be passed in by the constructor or left null and built lazily by the Principal
		/// getter.
		/// </summary>
		protected SecurityPrincipal principal;
		public AccessRight(Database db, SecurityPrincipal principal, CollectionProxy parentCollection,
						   selroTo.Api.Meta wrappedObject)
			: base(parentCollection, wrappedObject)
		{
			this.db = db;
			this.principal = principal;
		}
		internal new selroTo.Api.AccessRight WrappedObject
		{
			get { return ((selroTo.Api.AccessRight)(base.WrappedObject));}
			set { base.WrappedObject = value; }
		}
		#region AccessRight interface implementation


		public selroTo.Api.SecurityLevel Access
		{
			get {
				ValidateItem();
				return WrappedObject.Access;
			}
			set {
				ValidateItem();
				WrappedObject.Access = value;
			}
		}


		/// <summary>
		/// The first call wraps the current Api principal in a new proxy; later calls reuse that
		/// same proxy and only rebind its WrappedObject, so callers keep one instance across reads.
		/// </summary>
		public selroTo.Api.SecurityPrincipal Principal
		{
			get {
				ValidateItem();
				if(principal == null)
				{
					// Any principal that is not a SecurityGroup is treated as a user, and the cast
					// throws if it is neither.
					if(WrappedObject.Principal is selroTo.Api.SecurityGroup)
					{
						principal = new SecurityGroup(db, ((selroTo.Api.SecurityGroup)WrappedObject.Principal));
					}
					else
					{
						principal = new SecurityUser(db, ((selroTo.Api.SecurityUser)WrappedObject.Principal));
					}
				}
				else
				{
					principal.WrappedObject = WrappedObject.Principal;
				}
				return principal; 
			}
		}

		#endregion // AccessRight interface implementation

		public abstract selroTo.Api.Meta Target { get; }

		/// <summary>
		/// Access rights have no child collections to dump, so an empty array is returned.
		/// </summary>
		protected override IDumpCollection[] InternalCollections
		{
			get
			{
				return new IDumpCollection[0];
			}
		}
		/// <summary>
		/// Custom restore logic
		/// </summary>
		public override bool RestoreItem()
		{
			// This restore does not check IsDiscarded and does not rebind WrappedObject; it only
			// marks the right deleted when an existing principal proxy fails to restore, so a null
			// principal never causes deletion.
			if(!isDeleted)
				if(principal != null && !principal.RestoreItem())
					isDeleted = true;
			return !isDeleted;
		}

		obneDor.SecurityLevel obneDor._AccessRight.Access
		{
			get { return (obneDor.SecurityLevel)this.Access; }
			// The COM setter goes through the public Access property, so ValidateItem still runs
			// before the write.
			set { this.Access = ((selroTo.Api.SecurityLevel)(value)); }
		}

		obneDor.SecurityPrincipal obneDor._AccessRight.Principal
		{
			get { return (obneDor.SecurityPrincipal)this.Principal; }
		}

		obneDor.MetaType obneDor._Meta.MetaType
		{
			get { return (obneDor.MetaType)this.MetaType; }
		}

		obneDor.MetaType obneDor._AccessRight.MetaType
		{
			get { return (obneDor.MetaType)this.MetaType; }
		}
	}

	/// <summary>
	/// Group access right on a cube; it does not derive from AccessRight but implements
	/// Api.AccessRight explicitly, mapping MetaAccess onto SecurityLevel.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ComSourceInterfaces(typeof(obneDor._NotifyObject))]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor._CubeAccessRightGroup))]
	public class CubeAccessRightGroup : MetaProxy, selroTo.Api.CubeAccessRightGroup,
		obneDor._CubeAccessRightGroup
	{
		private Cube cube;
		private SecurityGroup group;
		/// <summary>
		/// The database is used only to build the SecurityGroup proxy inside Principal; the
		/// constructor never sets group.
		/// </summary>
		private Database Database;
		/// <summary>
		/// No parent collection is passed to the base, so the item can be found again only through
		/// cube.Groups in RestoreItem.
		/// </summary>
		public CubeAccessRightGroup(Database Database, Cube cube, selroTo.Api.Meta wrappedObject)
			: base( wrappedObject)
		{
			this.Database = Database;
			this.cube = cube;
		}
		internal new selroTo.Api.CubeAccessRightGroup WrappedObject
		{
			get { return ((selroTo.Api.CubeAccessRightGroup)(base.WrappedObject));}
			set { base.WrappedObject = value; }
		}
		protected override IDumpCollection[] InternalCollections
		{
			get
			{
				return new IDumpCollection[0];
			}
		}
		/// <summary>
		/// Custom restore implementation
		/// </summary>
		public override bool RestoreItem()
		{
			if(IsDiscarded && !isDeleted)
			{
				// The cube is restored first because it may have been replaced; a deleted cube
				// means this right is deleted too.
				cube.RestoreItem();
				if(cube.IsDeleted)
				{
					isDeleted = true;
					return !isDeleted;
				}
				selroTo.Api.CubeAccessRightGroup validObj;
				// Here the Boolean from TryGetValue decides deletion; on a miss validObj is null
				// and is still assigned below.
				if(!cube.WrappedObject.Groups.TryGetValue(cachedId, out validObj))
					isDeleted = true;
				WrappedObject = validObj;
			}
			return !isDeleted;
		}
		#region CubeAccessRightGroup interface implementation


		public selroTo.Api.MetaAccess Access
		{
			get {
				ValidateItem();
				return WrappedObject.Access;
			}
			set {
				ValidateItem();
				WrappedObject.Access = value;
			}
		}


		/// <summary>
		/// Same lazy pattern as AccessRight.Principal, except that the principal here is always a
		/// group.
		/// </summary>
		public selroTo.Api.SecurityGroup Principal
		{
			get {
				ValidateItem();
				if(group == null)
					group = new SecurityGroup(this.Database, WrappedObject.Principal);
				else
					group.WrappedObject = WrappedObject.Principal;
				return group; 
			}
		}


		/// <summary>
		/// Returns the cube proxy given to the constructor, without validation.
		/// </summary>
		public selroTo.Api.Cube Target
		{
			get { return this.cube; }
		}
		#endregion // CubeAccessRightGroup interface implementation
		#region AccessRight interface implementation

		/// <summary>
		/// Numeric casts in both directions, so a MetaAccess value n is reported as SecurityLevel
		/// n, and a SecurityLevel n that is set is stored as MetaAccess n.
		/// </summary>
		selroTo.Api.SecurityLevel selroTo.Api.AccessRight.Access
		{
			get { return (selroTo.Api.SecurityLevel)this.Access; }
			set { this.Access = ((selroTo.Api.MetaAccess)(value)); }
		}

		selroTo.Api.SecurityPrincipal selroTo.Api.AccessRight.Principal
		{
			get { return this.Principal; }
		}

		selroTo.Api.Meta selroTo.Api.AccessRight.Target
		{
			get { return this.Target; }
		}

		#endregion // AccessRight interface implementation

		#region CubeAccessRightGroup interface implementation
		/// <summary>
		/// Forwards the fact-level access query for one coordinate to the bound Api group.
		/// </summary>
		public selroTo.Api.FactAccess GetAccessToPoint(selroTo.Api.Coordinate factPoint)
		{
			ValidateItem();
			return WrappedObject.GetAccessToPoint(factPoint);
		}
		#endregion // CubeAccessRightGroup interface implementation
		obneDor.MetaAccess obneDor._CubeAccessRightGroup.Access
		{
			get { return (obneDor.MetaAccess)this.Access; }
			set { this.Access = ((selroTo.Api.MetaAccess)(value)); }
		}

		obneDor._SecurityGroup obneDor._CubeAccessRightGroup.Principal
		{
			get { return (obneDor._SecurityGroup)this.Principal; }
		}

		obneDor._Cube obneDor._CubeAccessRightGroup.Target
		{
			get { return (obneDor._Cube)this.Target; }
		}

		obneDor.FactAccess obneDor._CubeAccessRightGroup.GetAccessToPoint(obneDor.Coordinate factPoint)
		{
			// The coordinate and the result are converted by plain casts between the obneDor and
			// Api types.
			return (obneDor.FactAccess)this.GetAccessToPoint((selroTo.Api.Coordinate)factPoint);
		}

		obneDor.MetaType obneDor._Meta.MetaType
		{
			get { return (obneDor.MetaType)this.MetaType; }
		}

		obneDor.MetaType obneDor._CubeAccessRightGroup.MetaType
		{
			get { return (obneDor.MetaType)this.MetaType; }
		}
	}

	/// <summary>
	/// Group access right on a dimension; it follows the same pattern as CubeAccessRightGroup, with
	/// the dimension as parent and target.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ComSourceInterfaces(typeof(obneDor._NotifyObject))]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor._DimensionAccessRightGroup))]
	public class DimensionAccessRightGroup : MetaProxy, selroTo.Api.DimensionAccessRightGroup,
		obneDor._DimensionAccessRightGroup
	{
		private Dimension dimension;
		private SecurityGroup group;
		private Database Database;
		public DimensionAccessRightGroup (Database Database, Dimension dimension, selroTo.Api.Meta wrappedObject )
			: base( wrappedObject)
		{
			this.Database = Database;
			this.dimension = dimension;
		}
		internal new selroTo.Api.DimensionAccessRightGroup WrappedObject
		{
			get { return ((selroTo.Api.DimensionAccessRightGroup)(base.WrappedObject));}
			set { base.WrappedObject = value; }
		}
		#region DimensionAccessRightGroup interface implementation

		protected override IDumpCollection[] InternalCollections
		{
			get
			{
				return new IDumpCollection[0];
			}
		}
		/// <summary>
		/// Because dimension might have been deleted from an parental cube, and later recreated, so there woud be
		/// different instance os dimension objects, so we need to restore the chain of links.
		/// </summary>
		public override bool RestoreItem()
		{
			if(IsDiscarded && !isDeleted)
			{
				// The dimension is restored first because it may be a newer instance; the search
				// then runs in its current Groups collection.
				dimension.RestoreItem();
				if(dimension.IsDeleted)
				{
					isDeleted = true;
					return !isDeleted;
				}
				selroTo.Api.DimensionAccessRightGroup validObj;
				// A miss marks the right deleted and leaves validObj null, and that null is
				// assigned below.
				if(!dimension.WrappedObject.Groups.TryGetValue(cachedId, out validObj))
					isDeleted = true;
				WrappedObject = validObj;
			}
			return !isDeleted;
		}

		public selroTo.Api.MetaAccess Access
		{
			get {
				ValidateItem();
				return WrappedObject.Access;
			}
			set {
				ValidateItem();
				WrappedObject.Access = value;
			}
		}


		/// <summary>
		/// Builds the group proxy on first use and afterwards rebinds it to the current Api
		/// principal.
		/// </summary>
		public selroTo.Api.SecurityGroup Principal
		{
			get {
				ValidateItem();
				if(group == null)
					group = new SecurityGroup(this.Database, WrappedObject.Principal);
				else
					group.WrappedObject = WrappedObject.Principal;
				return group; 
			}
		}


		public selroTo.Api.Dimension Target
		{
			get { return this.dimension; }
		}
		#endregion // DimensionAccessRightGroup interface implementation
		#region AccessRight interface implementation

		selroTo.Api.SecurityLevel selroTo.Api.AccessRight.Access
		{
			get { return (selroTo.Api.SecurityLevel)this.Access; }
			set { this.Access = ((selroTo.Api.MetaAccess)(value)); }
		}

		selroTo.Api.SecurityPrincipal selroTo.Api.AccessRight.Principal
		{
			get { return this.Principal; }
		}

		selroTo.Api.Meta selroTo.Api.AccessRight.Target
		{
			get { return this.Target; }
		}

		#endregion // AccessRight interface implementation

		obneDor.MetaAccess obneDor._DimensionAccessRightGroup.Access
		{
			get { return (obneDor.MetaAccess)this.Access; }
			set { this.Access = ((selroTo.Api.MetaAccess)(value)); }
		}

		obneDor._SecurityGroup obneDor._DimensionAccessRightGroup.Principal
		{
			get { return (obneDor._SecurityGroup)this.Principal; }
		}

		obneDor._Dimension obneDor._DimensionAccessRightGroup.Target
		{
			get { return (obneDor._Dimension)this.Target; }
		}
		
		obneDor.MetaType obneDor._Meta.MetaType
		{
			get { return (obneDor.MetaType)this.MetaType; }
		}

		obneDor.MetaType obneDor._DimensionAccessRightGroup.MetaType
		{
			get { return (obneDor.MetaType)this.MetaType; }
		}
	}

	/// <summary>
	/// Group access right on a slice, with the same structure as the cube and dimension variants.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ComSourceInterfaces(typeof(obneDor._NotifyObject))]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor._SliceAccessRightGroup))]
	public class SliceAccessRightGroup : MetaProxy, selroTo.Api.SliceAccessRightGroup,
		obneDor._SliceAccessRightGroup
	{
		private Slice Slice;
		private SecurityGroup group;
		private Database Database;
		public SliceAccessRightGroup(Database Database, Slice Slice, selroTo.Api.Meta wrappedObject )
			: base( wrappedObject)
		{
			this.Database = Database;
			this.Slice = Slice;
		}
		internal new selroTo.Api.SliceAccessRightGroup WrappedObject
		{
			get { return ((selroTo.Api.SliceAccessRightGroup)(base.WrappedObject));}
			set { base.WrappedObject = value; }
		}
		#region SliceAccessRightGroup interface implementation

		protected override IDumpCollection[] InternalCollections
		{
			get
			{
				return new IDumpCollection[0];
			}
		}
		/// <summary>
		/// Need to update the link to the parent slice,
		/// because the parent slice might have been re-created.
		/// </summary>
		public override bool RestoreItem()
		{
			if(IsDiscarded && !isDeleted)
			{
				// The parent slice is restored before the search, so the search reads the Groups
				// of the current slice object.
				this.Slice.RestoreItem();
				if(this.Slice.IsDeleted)
				{
					isDeleted = true;
					return !isDeleted;
				}
				selroTo.Api.SliceAccessRightGroup validObj;
				if(!Slice.WrappedObject.Groups.TryGetValue(cachedId, out validObj))
					isDeleted = true;
				WrappedObject = validObj;
			}
			return !isDeleted;
		}

		public selroTo.Api.MetaAccess Access
		{
			get {
				ValidateItem();
				return WrappedObject.Access;
			}
			set {
				ValidateItem();
				WrappedObject.Access = value;
			}
		}


		/// <summary>
		/// Creates the group proxy on first read and rebinds it on later reads, so one instance is
		/// returned throughout.
		/// </summary>
		public selroTo.Api.SecurityGroup Principal
		{
			get {
				ValidateItem();
				if(group == null)
					group = new SecurityGroup(this.Database, WrappedObject.Principal);
				else
					group.WrappedObject = WrappedObject.Principal;
				return group;
			}
		}


		public selroTo.Api.Slice Target
		{
			get { return this.Slice; }
		}
		#endregion // SliceAccessRightGroup interface implementation
		#region AccessRight interface implementation

		selroTo.Api.SecurityLevel selroTo.Api.AccessRight.Access
		{
			get { return (selroTo.Api.SecurityLevel)this.Access; }
			set { this.Access = ((selroTo.Api.MetaAccess)(value)); }
		}

		selroTo.Api.SecurityPrincipal selroTo.Api.AccessRight.Principal
		{
			get { return this.Principal; }
		}

		selroTo.Api.Meta selroTo.Api.AccessRight.Target
		{
			get { return this.Target; }
		}

		#endregion // AccessRight interface implementation

		obneDor.MetaAccess obneDor._SliceAccessRightGroup.Access
		{
			get { return (obneDor.MetaAccess)this.Access; }
			set { this.Access = ((selroTo.Api.MetaAccess)(value)); }
		}

		obneDor._SecurityGroup obneDor._SliceAccessRightGroup.Principal
		{
			get { return (obneDor._SecurityGroup)this.Principal; }
		}

		obneDor._Slice obneDor._SliceAccessRightGroup.Target
		{
			get { return (obneDor._Slice)this.Target; }
		}
		
		obneDor.MetaType obneDor._Meta.MetaType
		{
			get { return (obneDor.MetaType)this.MetaType; }
		}

		obneDor.MetaType obneDor._SliceAccessRightGroup.MetaType
		{
			get { return (obneDor.MetaType)this.MetaType; }
		}
	}
	/// <summary>
	/// Proxy for a fact-security rule that belongs to a cube; it forwards Rename, Rule and State
	/// and restores through the cube's SecurityRules.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ComSourceInterfaces(typeof(obneDor._NotifyObject))]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor._FactSecurity))]
	public class FactSecurity : MetaProxy, selroTo.Api.FactSecurity,
		obneDor._FactSecurity
	{
		private Cube cube;
		public FactSecurity(Cube cube, selroTo.ProxyObjects.CollectionProxy parentCollection, selroTo.Api.Meta wrappedObject)
			: base(parentCollection, wrappedObject)
		{
			this.cube = cube;
		}
		internal new selroTo.Api.FactSecurity WrappedObject
		{
			get { return ((selroTo.Api.FactSecurity)(base.WrappedObject));}
			set { base.WrappedObject = value; }
		}
		/// <summary>
		/// Returns the owning cube proxy directly; both explicit Cube implementations below
		/// delegate here.
		/// </summary>
		public Cube Cube
		{
			get { return this.cube; }
		}
		/// <summary>
		/// A rule has no child collections, so the dump list is empty.
		/// </summary>
		protected override IDumpCollection[] InternalCollections
		{
			get
			{
				return new IDumpCollection[0];
			}
		}
		/// <summary>
		/// Because cube might have been deleted and later recreated
		/// </summary>
		public override bool RestoreItem()
		{
			if(IsDiscarded && !isDeleted)
			{
				// Here the cube's RestoreItem result is used directly; false means the cube is
				// gone and the rule is deleted with it.
				if(!cube.RestoreItem())
				{
					isDeleted = true;
					return !isDeleted;
				}
				selroTo.Api.FactSecurity validObj;
				// The rule is found again by cachedId in the current cube's SecurityRules; a miss
				// leaves validObj null.
				if(!cube.WrappedObject.SecurityRules.TryGetValue(cachedId, out validObj))
					isDeleted = true;
				WrappedObject = validObj;
			}
			return !isDeleted;
		}

		#region FactSecurity interface implementation

		selroTo.Api.Cube selroTo.Api.FactSecurity.Cube
		{
			get { return this.Cube; }
		}

		/// <summary>
		/// The rename is forwarded to the bound rule; cachedId is not changed here.
		/// </summary>
		public void Rename(string newName)
		{
			ValidateItem();
			WrappedObject.Rename(newName);
		}


		public string Rule
		{
			get {
				ValidateItem();
				return WrappedObject.Rule;
			}
			set {
				ValidateItem();
				WrappedObject.Rule = value;
			}
		}


		/// <summary>
		/// State is forwarded both ways; the COM version below converts by numeric enum cast.
		/// </summary>
		public selroTo.Api.FactDataState State
		{
			get {
				ValidateItem();
				return WrappedObject.State;
			}
			set {
				ValidateItem();
				WrappedObject.State = value;
			}
		}

		#endregion // FactSecurity interface implementation


		obneDor._Cube obneDor._FactSecurity.Cube
		{
			get { return this.Cube; }
		}

		obneDor.FactDataState obneDor._FactSecurity.State
		{
			get { return (obneDor.FactDataState)this.State; }
			set { this.State = ((selroTo.Api.FactDataState)(value)); }
		}
		
		obneDor.MetaType obneDor._Meta.MetaType
		{
			get { return (obneDor.MetaType)this.MetaType; }
		}

		obneDor.MetaType obneDor._FactSecurity.MetaType
		{
			get { return (obneDor.MetaType)this.MetaType; }
		}
	}

	/// <summary>
	/// Proxy for a server entry within a Servers collection; it owns one Monitor for its whole
	/// lifetime and a lazily built DatabasesInfo.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ComSourceInterfaces(typeof(obneDor._NotifyObject))]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor._Server))]
	public class Server : MetaProxy, selroTo.Api.Server,
		obneDor._Server
	{
		/// <summary>
		/// Used only by RestoreItem, which searches its L1 collection to rebind this proxy.
		/// </summary>
		private selroTo.Api.Servers servers;
		/// <summary>
		/// Stays null until Databases is first read; InternalCollections checks that null.
		/// </summary>
		private DatabasesInfo dbsInfo;
		private Monitor monitor;

		public Server(selroTo.Api.Servers servers, selroTo.Api.Server server)
			: base(server)
		{
			this.servers = servers;
			// The monitor is created once, here, with this proxy as its server, and is never
			// replaced.
			this.monitor = new Monitor(this);
		}
		internal new selroTo.Api.Server WrappedObject
		{
			get { return ((selroTo.Api.Server)(base.WrappedObject));}
			set { base.WrappedObject = value; }
		}
		#region Server interface implementation


		/// <summary>
		/// Creates the databases proxy on the first read and later only rebinds it to the server's
		/// current Databases object.
		/// </summary>
		public selroTo.Api.DatabasesInfo Databases
		{
			get {
				ValidateItem();
				if(this.dbsInfo == null)
					this.dbsInfo = new DatabasesInfo(this, this.WrappedObject.Databases);
				else
					this.dbsInfo.WrappedObject = WrappedObject.Databases;
				return this.dbsInfo;
			}
		}


		public selroTo.Api.Provider Provider
		{
			get {
				ValidateItem();
				return WrappedObject.Provider;
			}
		}

		/// <summary>
		/// The underlying server is refreshed first, then the monitor, and Discard runs last, so
		/// both refreshes operate on the object that is still bound.
		/// </summary>
		public void Refresh()
		{
			ValidateItem();
			this.WrappedObject.Refresh();
			monitor.Refresh();
			Discard();
		}

		public string FullHost
		{
			get {
				ValidateItem();
				return this.WrappedObject.FullHost;
			}
		}


		public string Host
		{
			get {
				ValidateItem();
				return this.WrappedObject.Host;
			}
		}


		public string Instance
		{
			get {
				ValidateItem();
				return this.WrappedObject.Instance;
			}
		}


		public selroTo.Api.ServerStatus Status
		{
			get {
				ValidateItem();
				return this.WrappedObject.Status;
			}
		}


		public int Port
		{
			get {
				ValidateItem();
				return this.WrappedObject.Port;
			}
		}


		/// <summary>
		/// Always returns the monitor created in the constructor; it is not rebound when the server
		/// is restored.
		/// </summary>
		public selroTo.Api.Monitor Monitor
		{
			get {
				ValidateItem();
				return this.monitor;
			}
		}


		#endregion // Server interface implementation
		/// <summary>
		/// Holds one slot, which is null while Databases has never been read, so a dump does not
		/// create the DatabasesInfo; otherwise it reads through Databases, which validates and
		/// rebinds it.
		/// </summary>
		protected override IDumpCollection[] InternalCollections
		{
			get
			{
				var c = new IDumpCollection[1];
				c[0] = dbsInfo == null ? null : (IDumpCollection)this.Databases;
				return c;
			}
		}
		/// <summary>
		/// Need to refresh the link to corresponding L1 collection
		/// </summary>
		public override bool RestoreItem()
		{
			// Remake link to items of L1C and if item not found,
			// then it has been deleted earlier, so consider
			// this wrapper as deleted.
			if(IsDiscarded && !isDeleted)
			{
				selroTo.Api.Server validObj;
				((selroTo.Api.FactoryHelper.IL1CollectionAccessor<selroTo.Api.Server>)servers).L1Collection.TryGetValue(cachedId, out validObj);
				if(validObj == null)
					isDeleted = true;
				WrappedObject = validObj;
			}
			return !isDeleted;
		}
		
		/// <summary>
		/// Proxy METHOD
		/// </summary>
		public override string ToString()
		{
			// Skips ValidateItem and returns the text of whatever object is currently bound.
			return WrappedObject.ToString();
		}



		obneDor.Provider obneDor._Server.Provider
		{
			get { return (obneDor.Provider)this.Provider; }
		}

		obneDor._DatabasesInfo obneDor._Server.Databases
		{
			// Returns the same DatabasesInfo proxy as the Databases property, cast to its COM
			// interface.
			get { return (obneDor._DatabasesInfo)this.Databases; }
		}
		
		obneDor.MetaType obneDor._Meta.MetaType
		{
			get { return (obneDor.MetaType)this.MetaType; }
		}

		obneDor.MetaType obneDor._Server.MetaType
		{
			get { return (obneDor.MetaType)this.MetaType; }
		}

		obneDor.ServerStatus obneDor._Server.Status
		{
			// The server status is converted to the COM enum by numeric cast.
			get { return (obneDor.ServerStatus)this.Status; }
		}

		obneDor.Monitor obneDor._Server.Monitor
		{
			get { return (obneDor.Monitor)this.Monitor; }
		}
	}
}
