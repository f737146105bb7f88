/*
 * Read-only metadata objects for cubes, dimensions, the measures pseudo-dimension and named sets,
 * built from Analysis Services data. CubeInfo and SubsetInfo copy their values out of a schema
 * DataRow at construction, while DimensionInfo and MeasuresInfo take values that the caller has
 * already extracted. CubeDimensionInfo wraps a DimensionInfo and forwards to it, adding sharing
 * data from a CubeDimensionSharingInfo. Every InternalId reads as UInt32.MaxValue and assignments
 * to it are dropped. Subscribing to or unsubscribing from OnDeleted or OnUpdated throws
 * NotImplementedException.
 */
using System;
using System.Data;

namespace selroTo.Ado
{
	/// <summary>
	/// Holds a snapshot of one cube row: all five values are read once in the constructor, so later
	/// edits to the DataRow are not seen through this object.
	/// </summary>
	class CubeInfo : selroTo.Api.Old.CubeInfo
	{
		protected string _id;
		protected string _name;
		protected string _description;
		protected bool _write_enabled;
		protected DateTime _last_updated;

		/// <summary>
		/// Each DataColumn argument picks the cell of r to read. Text cells go through ToString, so
		/// a DBNull cell becomes an empty string. The flag and the timestamp go through Convert,
		/// which throws on DBNull or on text it cannot parse.
		/// </summary>
		public CubeInfo(System.Data.DataRow r,
			System.Data.DataColumn Id, System.Data.DataColumn Name,
			System.Data.DataColumn description, System.Data.DataColumn write_enabled,
			System.Data.DataColumn last_updated)
		{
			_id = r[Id].ToString();
			_name = r[Name].ToString();
			_description = r[description].ToString();
			_write_enabled = Convert.ToBoolean(r[write_enabled]);
			_last_updated = Convert.ToDateTime(r[last_updated]);
		}

		#region CubeInfo interface members
		public string Id
		{
			get { return _id; }
		}

		public string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// The setter ignores its value, so an id assigned by a caller is lost and the getter keeps
		/// returning UInt32.MaxValue.
		/// </summary>
		public UInt32 InternalId
		{
			get
			{
				return UInt32.MaxValue;
			}
			set
			{
			}
		}

		public string description
		{
			get { return _description; }
		}

		public bool write_enabled
		{
			get { return _write_enabled; }
		}

		public DateTime LastUpdated
		{
			get { return _last_updated; }
		}

		public selroTo.Api.MetaType MetaType
		{
			get { return selroTo.Api.MetaType.Cube; }
		}
		#endregion

		#region Deprecated CubeInfo interface members
		/// <summary>
		/// These members return fixed values: an empty formula and empty dependencies,
		/// use_dependencies false and from_relational_source true, whatever the row held.
		/// </summary>
		public string formula
		{
			get { return String.Empty; }
		}

		public string dependencies
		{
			get { return String.Empty; }
		}

		public bool use_dependencies
		{
			get { return false; }
		}

		public bool from_relational_source
		{
			get { return true; }
		}
		#endregion


		#region INofityObject Members
		/// <summary>
		/// Change events are not supported here: adding or removing a handler throws
		/// NotImplementedException, so callers must not subscribe.
		/// </summary>
		event selroTo.Api.NotifyObjectHandler selroTo.Api.INotifyObject.OnDeleted
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		event selroTo.Api.NotifyObjectHandler selroTo.Api.INotifyObject.OnUpdated
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}
		#endregion

	}

	/**
	 * Represents a dimension as defined in the Analysis Services
	 */

	class DimensionInfo : selroTo.Api.Old.DimensionInfo, IRoot
	{
		protected string _id;
		protected string _name;
		protected string _description;
		protected int _max_level;
		protected bool _write_enabled;
		protected DateTime _last_updated;
		/// <summary>
		/// The root member given by the caller; the root property returns this same reference.
		/// </summary>
		protected selroTo.GarroRen.Impl.MemberInfo _root;

		public DimensionInfo(string Id, string Name, string description,
			int max_level, bool write_enabled,
			DateTime last_updated, selroTo.GarroRen.Impl.MemberInfo root)
		{
			_id = Id;
			_name = Name;
			_description = description;
			_max_level = max_level;
			_write_enabled = write_enabled;
			_last_updated = last_updated;
			_root = root;
		}

		#region DimensionInfo Interface members
		public string Id
		{
			get { return _id; }
		}

		public string Name
		{
			get { return _name; }
		}

		public UInt32 InternalId
		{
			get
			{
				return UInt32.MaxValue;
			}
			set
			{
			}
		}

		public string description
		{
			get { return _description; }
		}

		public int max_level
		{
			get { return _max_level; }
		}

		public bool write_enabled
		{
			get { return _write_enabled; }
		}

		public DateTime LastUpdated
		{
			get { return _last_updated; }
		}

		public selroTo.Api.MetaType MetaType
		{
			get { return selroTo.Api.MetaType.Dimension; }
		}

		public selroTo.GarroRen.Impl.MemberInfo root
		{
			get { return _root; }
		}
		#endregion

		#region INofityObject Members
		event selroTo.Api.NotifyObjectHandler selroTo.Api.INotifyObject.OnDeleted
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		event selroTo.Api.NotifyObjectHandler selroTo.Api.INotifyObject.OnUpdated
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}
		#endregion
	}

	/**
	 * Represents a dimension as defined in the cube
	 */
	class CubeDimensionInfo : selroTo.Api.Old.CubeDimensionInfo
	{
		/// <summary>
		/// The inner dimension that stores every value this class forwards, except sharing and
		/// shared_id.
		/// </summary>
		protected DimensionInfo di;
		protected string _shared_id;

		/// <summary>
		/// The inner dimension's last update time comes from share.LastUpdated, not from a
		/// parameter. The shared id comes from share.SharedDimensionId(Id), so share must not be
		/// null.
		/// </summary>
		public CubeDimensionInfo(string Id, string Name, string description,
			int max_level,  bool write_enabled,
			selroTo.GarroRen.Impl.MemberInfo root, CubeDimensionSharingInfo share)
		{
			di = new DimensionInfo(Id, Name, description, max_level, write_enabled, share.LastUpdated, root);
			_shared_id = share.SharedDimensionId(Id);
		}

		#region CubeDimensionInfo Interface members
		public string Id
		{
			get { return di.Id; }
		}

		public string Name
		{
			get { return di.Name; }
		}

		public UInt32 InternalId
		{
			get
			{
				return di.InternalId;
			}
			set
			{
				// Forwards to the inner DimensionInfo, whose setter drops the value, so reads
				// still give UInt32.MaxValue.
				di.InternalId = value;
			}
		}

		public string description
		{
			get { return di.description; }
		}

		public selroTo.Api.MetaType MetaType
		{
			get { return selroTo.Api.MetaType.CubeDimension; }
		}
		#endregion

		#region Deprecated DimensionInfo Interface members
		public int max_level
		{
			get { return di.max_level; }
		}

		public bool write_enabled
		{
			get { return di.write_enabled; }
		}

		public DateTime LastUpdated
		{
			get { return di.LastUpdated; }
		}

		public selroTo.GarroRen.Impl.MemberInfo root
		{
			get { return di.root; }
		}
		#endregion

		#region CubeDimensionInfo members
		public selroTo.GarroRen.Impl.SharingType sharing
		{
			// Cube dimensions built here always report ShareWithOverride, regardless of what share
			// held.
			get { return selroTo.GarroRen.Impl.SharingType.ShareWithOverride; }
		}

		public string shared_id
		{
			get { return _shared_id; }
		}
		#endregion

		#region INofityObject Members
		event selroTo.Api.NotifyObjectHandler selroTo.Api.INotifyObject.OnDeleted
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		event selroTo.Api.NotifyObjectHandler selroTo.Api.INotifyObject.OnUpdated
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}
		#endregion
	}


	/**
	 * Represents the pseudo measures dimension, which actually is composed of
	 * cube's list of primary measures.
	 */
	class MeasuresInfo : selroTo.Api.Old.CubeDimensionInfo
	{
		protected string _id;
		protected string _name;
		protected string _description;
		protected DateTime _last_updated;

		/// <summary>
		/// Only identity, description and timestamp are stored. The other dimension members return
		/// constants: max_level 0, shared_id null and sharing NoSharing.
		/// </summary>
		public MeasuresInfo(string Id, string Name, string description, DateTime last_updated)
		{
			_id = Id;
			_name = Name;
			_description = description;
			_last_updated = last_updated;
		}

		#region MeasuresInfo Interface members
		public string Id
		{
			get { return _id; }
		}

		public string Name
		{
			get { return _name; }
		}

		public UInt32 InternalId
		{
			get
			{
				return UInt32.MaxValue;
			}
			set
			{
			}
		}

		public string description
		{
			get { return _description; }
		}

		public selroTo.Api.MetaType MetaType
		{
			get { return selroTo.Api.MetaType.CubeDimension; }
		}
		#endregion

		#region Deprecated MeasuresInfo Interface members
		public selroTo.GarroRen.Impl.SharingType sharing
		{
			// Measures are never shared, so shared_id below stays null to match.
			get { return selroTo.GarroRen.Impl.SharingType.NoSharing; }
		}
		#endregion

		#region CubeInfo Interface members
		public DateTime LastUpdated
		{
			// Returns the last update time given at construction.
			get { return _last_updated; }
		}
		#endregion

		#region CubeDimensionInfo interface members
		#region Deprecated CubeDimensionInfo interface members
		public int max_level
		{
			// The measures pseudo-dimension is reported as having no levels beyond zero.
			get { return 0;
			}
		}
		#endregion

		public string shared_id
		{
			get { return null; }
		}
		#endregion

		#region INofityObject Members
		event selroTo.Api.NotifyObjectHandler selroTo.Api.INotifyObject.OnDeleted
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		event selroTo.Api.NotifyObjectHandler selroTo.Api.INotifyObject.OnUpdated
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}
		#endregion
	}


	class SubsetInfo : selroTo.GarroRen.Impl.SubsetInfo
	{
		/// <summary>
		/// Schema column names used by the protected constructor: SET_NAME supplies the unique Id
		/// and SET_CAPTION supplies the display Name.
		/// </summary>
		public static string MDSCHEMA_SUBSET_NAME = "SET_CAPTION";
		public static string MDSCHEMA_UNIQUE_SUBSET_NAME = "SET_NAME";
		protected string _id;
		protected string _name;

		/// <summary>
		/// Reads both cells as strings; a DBNull cell yields an empty string.
		/// </summary>
		public SubsetInfo(DataRow r,
			DataColumn Id, DataColumn Name)
		{
			_id = r[Id].ToString();
			_name = r[Name].ToString();
		}

		/// <summary>
		/// Resolves the two columns by name from the collection. The DataSet constructor passes row
		/// memberIndex - 1 of the first table, so memberIndex 3 reads Rows[2] and memberIndex 0 is
		/// out of range.
		/// </summary>
		protected SubsetInfo(DataRow r, DataColumnCollection cols)
			: this(r, cols[MDSCHEMA_UNIQUE_SUBSET_NAME],
					cols[MDSCHEMA_SUBSET_NAME])
		{
		}


		// memberIndex 1-based
		public SubsetInfo(DataSet ds, int memberIndex)
			: this(ds.Tables[0].Rows[memberIndex - 1], ds.Tables[0].Columns)
		{
		}


		#region SubsetInfo Interface members
		public string Id
		{
			get { return _id; }
		}

		public string Name
		{
			get { return _name; }
		}

		public UInt32 InternalId
		{
			get
			{
				return UInt32.MaxValue;
			}
			set
			{
			}
		}

		public selroTo.Api.MetaType MetaType
		{
			get { return selroTo.Api.MetaType.Subset; }
		}
		#endregion


		#region CubeInfo Interface members
		public DateTime LastUpdated
		{
			// No stored time: every read returns the current clock, so two reads can differ.
			get { return DateTime.Now; }
		}
		#endregion

		#region INofityObject Members
		event selroTo.Api.NotifyObjectHandler selroTo.Api.INotifyObject.OnDeleted
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		event selroTo.Api.NotifyObjectHandler selroTo.Api.INotifyObject.OnUpdated
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}
		#endregion
	}
}
