/*
 * Proxies that wrap a single property: Property for general dimensions and CubeProperty for cube
 * dimensions, each remembering its dimension and owning group. Reads validate the item first, and
 * Member converts the wrapped member through the dimension's EnsureMember. RestoreItem reattaches
 * a discarded proxy by restoring its group and looking up its cached id in that group's wrapped
 * properties. CubeProperty keeps a second, cube-typed dimension field so that its Member can
 * return a CubeMember. Explicit interface members narrow the results to the obneDor COM types.
 */
using System.Resources;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using selroTo.Api;
using selroTo.GarroRen;

namespace selroTo.ProxyObjects
{
	#region Property
	[ComDefaultInterface(typeof(obneDor._Property))]
	[ComSourceInterfaces(typeof(obneDor._NotifyObject))]
	[ComVisible(true)]
	public class Property : MetaProxy, selroTo.Api.Property, obneDor._Property
	{
		#region Privates
		PropertyGroup propGroup;
		Dimension dimension;
		#endregion
		#region Constructors
		public Property(CollectionProxy parentCollection) : base(parentCollection)
		{
		}
		public Property(Dimension dimension, PropertyGroup propGroup, CollectionProxy parentCollection, selroTo.Api.Property wrappedProperty) : base(parentCollection, wrappedProperty)
		{ 
			this.dimension = dimension;
			this.propGroup = propGroup;
		}
		#endregion

		#region Internals
		internal new selroTo.Api.Property WrappedObject
		{
			get
			{
				return (selroTo.Api.Property) base.WrappedObject;
			}
			set
			{
				base.WrappedObject = value;
			}
		}
		#endregion
		/// <summary>
		/// Only a discarded, not yet deleted proxy is reattached. The group is restored first
		/// because its fresh wrapped object is where the cached id is looked up. A deleted group,
		/// or an id that no longer resolves, marks this property deleted. WrappedObject is assigned
		/// even when the lookup gives null. Returns true as long as the item is not deleted.
		/// </summary>
		public override bool RestoreItem()
		{
			if (IsDiscarded && !isDeleted)
			{
				propGroup.RestoreItem();
				if (propGroup.IsDeleted)
				{
					isDeleted = true;
				}
				else
				{
					selroTo.Api.Property p;
					propGroup.WrappedObject.Properties.TryGetValue(cachedId, out p); 
					if(p == null)
						isDeleted = true;
					WrappedObject = p; 
				}
			}
			return !isDeleted;
		}

		/// <summary>
		/// Returns an empty array because a property owns no child collections.
		/// </summary>
		protected override IDumpCollection[] InternalCollections
		{
			get
			{
				return new IDumpCollection[0];
			}
		}

		#region IProx_ApiProperty Members

		public virtual selroTo.Api.PropertyGroup Group
		{
			get
			{
				ValidateItem();
				return propGroup;
			}
		}

		/// <summary>
		/// Validates first, then turns the wrapped object's member into the dimension's proxy
		/// through EnsureMember rather than handing out the raw member.
		/// </summary>
		public virtual selroTo.Api.Member Member
		{
			get
			{
				ValidateItem();
				return dimension.EnsureMember(WrappedObject.Member);
				
			}
		}

		public string Value
		{
			get
			{
				ValidateItem();
				return WrappedObject.Value;
			}
		}
		#endregion

		#region IProx_ApiProperty Members

		obneDor._Member obneDor._Property.Member
		{
			get
			{
				return (obneDor._Member)Member;
			}
		}

		obneDor._PropertyGroup obneDor._Property.Group
		{
			get
			{
				return (obneDor._PropertyGroup)Group;
			}
		}
		obneDor.MetaType obneDor._Meta.MetaType
		{
			get { return (obneDor.MetaType)MetaType; }
		}

		obneDor.MetaType obneDor._Property.MetaType
		{
			get { return (obneDor.MetaType)MetaType; }
		}

		#endregion
	}
	#endregion

	#region CubeProperty
	[ComDefaultInterface(typeof(obneDor._CubeProperty))]
	[ComSourceInterfaces(typeof(obneDor._NotifyObject))]
	[ComVisible(true)]
	public class CubeProperty : Property, selroTo.Api.CubeProperty, selroTo.Api.Property, obneDor._CubeProperty
	{
		#region Privates
		/// <summary>
		/// Hides the base field with the cube type. The constructor passes the same dimension to
		/// the base, so both fields refer to it, and Member can get a CubeMember from EnsureMember
		/// without a cast.
		/// </summary>
		CubeDimension dimension;
		#endregion
		#region Constructors
		public CubeProperty(CollectionProxy parentCollection) : base(parentCollection)
		{
		}
		public CubeProperty(CubeDimension dimension, CubePropertyGroup propGroup, CollectionProxy parentCollection, selroTo.Api.CubeProperty wrappedProperty)
			: base(dimension, propGroup, parentCollection, wrappedProperty)
		{ 
			this.dimension = dimension;
		}
		#endregion

		#region Internals
		internal new selroTo.Api.CubeProperty WrappedObject
		{
			get
			{
				return (selroTo.Api.CubeProperty) base.WrappedObject;
			}
			set
			{
				base.WrappedObject = value;
			}
		}
		#endregion

		#region IProx_ApiProperty Members

		/// <summary>
		/// Casts the base Group result, which is the CubePropertyGroup given to the constructor;
		/// the base getter already validates.
		/// </summary>
		public new selroTo.Api.CubePropertyGroup Group
		{
			get
			{
				return (selroTo.Api.CubePropertyGroup)base.Group;
			}
		}

		public new selroTo.Api.CubeMember Member
		{
			get
			{
				ValidateItem();
				return dimension.EnsureMember(WrappedObject.Member);
				
			}
		}
		/// <summary>
		/// The general Property interface resolves to the cube-typed members, so both views of the
		/// object give the same group and member.
		/// </summary>
		selroTo.Api.PropertyGroup selroTo.Api.Property.Group
		{
			get { return Group; }
		}

		selroTo.Api.Member selroTo.Api.Property.Member
		{
			get
			{
				return Member;
			}
		}
		#endregion
		#region IProx_ApiCubeProperty Members

		obneDor._CubeMember obneDor._CubeProperty.Member
		{
			get
			{
				return (obneDor._CubeMember)Member;
			}
		}

		obneDor._CubePropertyGroup obneDor._CubeProperty.Group
		{
			get
			{
				return (obneDor._CubePropertyGroup)Group;
			}
		}
		obneDor.MetaType obneDor._Meta.MetaType
		{
			get { return (obneDor.MetaType)MetaType; }
		}

		obneDor.MetaType obneDor._CubeProperty.MetaType
		{
			get { return (obneDor.MetaType)MetaType; }
		}
		#endregion
	}
	#endregion
}
