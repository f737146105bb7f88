/*
 * Proxies for a property group on a general dimension (PropertyGroup) and on a cube dimension
 * (CubePropertyGroup). Each keeps its dimension and builds its properties proxy collection lazily.
 * Later reads reuse that collection but point it at the wrapped group's current Properties each
 * time. Dump and Join go into the collection only once it exists. RestoreItem reattaches a
 * discarded group by restoring its dimension and looking up the cached id in the dimension's
 * wrapped PropertyGroups. The cube subclass shadows the dimension and collection fields with cube
 * types.
 */
using System.Resources;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using selroTo.Api;
using selroTo.Arrays;
using selroTo.GarroRen;

namespace selroTo.ProxyObjects
{
	#region PropertyGroup
	[ComVisible(true)]
	[ComSourceInterfaces(typeof(obneDor._NotifyObject))]
	[ComDefaultInterface(typeof(obneDor._PropertyGroup))]
	public class PropertyGroup : MetaProxy, selroTo.Api.PropertyGroup, obneDor._PropertyGroup
	{
		#region Privates
		Dimension dimension;
		/// <summary>
		/// Stays null until Properties is first read; Dump, Join and InternalCollections test it
		/// rather than forcing creation.
		/// </summary>
		Properties properties;
		#endregion
		#region Constructors
		public PropertyGroup(CollectionProxy parentCollection) : base(parentCollection)
		{
		}
		public PropertyGroup(Dimension dimension, CollectionProxy parentCollection, selroTo.Api.PropertyGroup wrappedPropertyGroup) : base(parentCollection, wrappedPropertyGroup)
		{ 
			this.dimension = dimension;
		}
		#endregion

		#region Internals
		internal new selroTo.Api.PropertyGroup WrappedObject
		{
			get
			{
				return (selroTo.Api.PropertyGroup) base.WrappedObject;
			}
			set
			{
				base.WrappedObject = value;
			}
		}
		#endregion

		#region IProx_ApiPropertyGroup Members

		public virtual selroTo.Api.Dimension Dimension
		{
			get
			{
				ValidateItem();
				return dimension;
			}
		}

		/// <summary>
		/// Validates, then returns the wrapped group's string result unchanged; unlike the
		/// collection's lookup, no proxy is involved.
		/// </summary>
		public string MemberToProperty( string strMemberId)
		{
			ValidateItem();
			return WrappedObject.MemberToProperty( strMemberId);
		}
		/// <summary>
		/// Built on first read with this group as owner. Later reads keep the same proxy but
		/// reassign its wrapped object, so it follows the group's wrapped object after RestoreItem
		/// replaces it.
		/// </summary>
		public virtual selroTo.ProxyObjects.Properties Properties
		{
			get
			{
				ValidateItem();
				if (properties == null)
					properties = new Properties(dimension, this, WrappedObject.Properties) ;
				else
					properties.WrappedObject = WrappedObject.Properties;
				return properties;
			}
		}
		selroTo.Api.Properties selroTo.Api.PropertyGroup.Properties
		{
			get
			{
				return this.Properties;
			}
		}
		#endregion
		/// <summary>
		/// Dumps the group itself, then its properties indented one more level with a pipe and a
		/// tab; the properties are skipped if the collection was never read.
		/// </summary>
		public override void Dump(IDumpWriter dumpWriter, string offset)
		{
			base.Dump (dumpWriter, offset);
			if (properties != null)
				properties.Dump(dumpWriter, offset+"|\t");
		}
		/// <summary>
		/// Casts cache_1 to a PropertyGroup and joins its Properties with this group's own
		/// collection field, which is still null if it was never read.
		/// </summary>
		internal override void Join(IDumpWriter dumpWriter, string intend, IInlineDumpObject cache_1)
		{
			DumpHelper.Join(dumpWriter, intend, (IDumpCollection)((selroTo.Api.PropertyGroup)cache_1).Properties, properties);
		}
		/// <summary>
		/// Follows the same pattern as Property.RestoreItem: restore the dimension first, then find
		/// the cached id among its wrapped PropertyGroups. A deleted dimension or a missing id
		/// marks the group deleted.
		/// </summary>
		public override bool RestoreItem()
		{
			if (IsDiscarded && !isDeleted)
			{
				dimension.RestoreItem();
				if (dimension.IsDeleted)
				{
					isDeleted = true;
				}
				else
				{
					selroTo.Api.PropertyGroup pg;
					dimension.WrappedObject.PropertyGroups.TryGetValue(cachedId, out pg); 
					if(pg == null)
						isDeleted = true;
					WrappedObject = pg; 
				}
			}
			return !isDeleted;
		}

		/// <summary>
		/// Has one slot: null until the collection has been read, and otherwise the Properties
		/// getter, which also rewraps the collection with the current wrapped object.
		/// </summary>
		protected override IDumpCollection[] InternalCollections
		{
			get
			{
				return new IDumpCollection[1]{ properties == null ? null : this.Properties};
			}
		}

		obneDor._Dimension obneDor._PropertyGroup.Dimension
		{
			get	{ return (obneDor._Dimension)Dimension; }
		}

		obneDor._Properties obneDor._PropertyGroup.Properties
		{
			get { return Properties; }
		}
		obneDor.MetaType obneDor._Meta.MetaType
		{
			get { return (obneDor.MetaType)MetaType; }
		}

		obneDor.MetaType obneDor._PropertyGroup.MetaType
		{
			get { return (obneDor.MetaType)MetaType; }
		}
	}
	#endregion

	#region CubePropertyGroup
	[ComVisible(true)]
	[ComSourceInterfaces(typeof(obneDor._NotifyObject))]
	[ComDefaultInterface(typeof(obneDor._CubePropertyGroup))]
	public class CubePropertyGroup : PropertyGroup, selroTo.Api.CubePropertyGroup, selroTo.Api.PropertyGroup, obneDor._CubePropertyGroup
	{
		#region Privates
		/// <summary>
		/// Cube-typed shadows of the base fields. The constructor also passes the dimension to the
		/// base, so both dimension fields refer to it.
		/// </summary>
		CubeDimension dimension;
		CubeProperties properties;
		#endregion
		#region Constructors
		public CubePropertyGroup(CollectionProxy parentCollection) : base(parentCollection)
		{
		}
		public CubePropertyGroup(CubeDimension dimension, CollectionProxy parentCollection, selroTo.Api.CubePropertyGroup wrappedPropertyGroup)
			: base(dimension, parentCollection, wrappedPropertyGroup)
		{ 
			this.dimension = dimension;
		}
		#endregion

		#region Internals
		internal new selroTo.Api.CubePropertyGroup WrappedObject
		{
			get
			{
				return (selroTo.Api.CubePropertyGroup) base.WrappedObject;
			}
			set
			{
				base.WrappedObject = value;
			}
		}
		#endregion

		#region IProx_ApiPropertyGroup Members

		public new selroTo.Api.CubeDimension Dimension
		{
			get
			{
				ValidateItem();
				return dimension;
			}
		}

		/// <summary>
		/// Uses the same lazy pattern as the base getter, but creates CubeProperties and keeps it
		/// in the cube field.
		/// </summary>
		public new selroTo.Api.CubeProperties Properties
		{
			get
			{
				ValidateItem();
				if (properties == null)
					properties = new CubeProperties(dimension, this, WrappedObject.Properties) ;
				else
					properties.WrappedObject = WrappedObject.Properties;
				return properties;
			}
		}
		/// <summary>
		/// The general PropertyGroup interface resolves to the cube-typed members, so callers
		/// through either interface get this group's cube dimension and CubeProperties collection.
		/// </summary>
		selroTo.Api.Dimension selroTo.Api.PropertyGroup.Dimension
		{
			get
			{
				return this.Dimension;
			}
		}
		selroTo.Api.Properties selroTo.Api.PropertyGroup.Properties
		{
			get
			{
				return this.Properties;
			}
		}
		#endregion
		#region IProx_ApiCubePropertyGroup Members
		obneDor._CubeDimension obneDor._CubePropertyGroup.Dimension
		{
			get { return (obneDor._CubeDimension)Dimension; }
		}

		obneDor._CubeProperties obneDor._CubePropertyGroup.Properties
		{
			get { return (obneDor._CubeProperties)Properties; }
		}
		obneDor.MetaType obneDor._Meta.MetaType
		{
			get { return (obneDor.MetaType)MetaType; }
		}

		obneDor.MetaType obneDor._CubePropertyGroup.MetaType
		{
			get { return (obneDor.MetaType)MetaType; }
		}
		#endregion
	}
	#endregion
}
