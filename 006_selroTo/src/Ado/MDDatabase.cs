/*
 * Wraps Analysis Services metadata, taken from schema rowset rows or from ADOMD cell set members
 * and cells, as member, measure, property group and property member info objects.
 * CubeDimensionSharingInfo is built per cube dimension from the AMO database. It classifies the
 * dimension as global, the Measures dimension, shared directly or shared under another name, and
 * records its last schema update. The MemberInfo and PropertyGroupInfo constructors pass their ids
 * to it and get back an id in the shared dimension plus a sharing type. Internal ids, weights and
 * update times are fixed values, and the notification events drop every handler.
 */
using System;
using System.Data;
using selroTo.Ado;
using AdomdClient = Microsoft.AnalysisServices.AdomdClient;
using AMO = Microsoft.AnalysisServices;
using selroTo.Api;

namespace selroTo.Ado
{
	/// <summary>
	/// Decides once, in the constructor, how a dimension of a cube maps onto its database
	/// dimension, then answers id translation requests from the info classes below.
	/// </summary>
	class CubeDimensionSharingInfo
	{
		/// <summary>
		/// Set only in the ShareWithOverride case, where the cube dimension's id differs from the
		/// database dimension's name.
		/// </summary>
		protected string _shared_hierarhy_id = null;
		protected bool _global = false;
		protected selroTo.GarroRen.Impl.SharingType _sharing;
		protected DateTime _last_updated;

		public CubeDimensionSharingInfo(AMO.Database amo_Database, string cubeName, string dimensionName)
		{
			// An empty or null cube name means the dimension is addressed on its own, outside any
			// cube, and is treated as global.
			_global = (String.IsNullOrEmpty(cubeName));
			if (_global)
			{
				// Only the first qualifier names the dimension; any further qualifiers are ignored
				// in the global case.
				string[] qualifiedId = Proxy.ParseQualifiers(dimensionName);
				string id = Proxy.ParseSingleIdExpr(qualifiedId[0]);

				DimensionAccessor da = new DimensionAccessor(amo_Database, id);

				_last_updated = da.Dimension.LastSchemaUpdate;
				_sharing = selroTo.GarroRen.Impl.SharingType.ShareDirect;
				_shared_hierarhy_id = null;
			}
			else if (String.Compare(dimensionName, Proxy.MEASURES_ID, true) == 0)
			{
				// The Measures dimension, matched case-insensitively, belongs to the cube alone,
				// so its update time comes from the cube and nothing is shared.
				CubeAccessor ca = new CubeAccessor(amo_Database, cubeName);

				_last_updated = ca.Cube.LastSchemaUpdate;
				_sharing = selroTo.GarroRen.Impl.SharingType.NoSharing;
				_shared_hierarhy_id = null;
			}
			else
			{
				string[] qualifiedId = Proxy.ParseQualifiers(dimensionName);
				string id = Proxy.ParseSingleIdExpr(qualifiedId[0]);
	
				CubeDimensionAccessor cda = new CubeDimensionAccessor(amo_Database, cubeName, id);
	
				_last_updated = cda.CubeDimension.Dimension.LastSchemaUpdate;

				string dimName = cda.CubeDimension.Dimension.Name;
				// Case-sensitive comparison: if the cube dimension's id equals the database
				// dimension's name, ids carry over unchanged; otherwise they must be rewritten
				// under the database name.
				if (String.Compare(dimName, id) == 0)
				{
					_sharing = selroTo.GarroRen.Impl.SharingType.ShareDirect;
					_shared_hierarhy_id = null;
				}
				else
				{
					_sharing = selroTo.GarroRen.Impl.SharingType.ShareWithOverride;
					// Rebuilds the id with the database dimension name in place of the cube's id,
					// keeping the qualifiers from index 1 on.
					_shared_hierarhy_id = Proxy.MakeIdExpr(dimName, qualifiedId, 1);
				}
			}
		}

		public DateTime LastUpdated
		{
			get
			{
				return _last_updated;
			}
		}

		/// <summary>
		/// Returns null for global or unshared dimensions, the given id for direct sharing, and the
		/// rebuilt override id otherwise.
		/// </summary>
		public string SharedDimensionId(string dimId)
		{
			if (_global)
				return null;

			if (_sharing == selroTo.GarroRen.Impl.SharingType.NoSharing)
				return null;

			if (_shared_hierarhy_id == null)
				return dimId;
			else
				return _shared_hierarhy_id;
		}

		/// <summary>
		/// The out value is set on every path; the return value is non-null only under
		/// ShareWithOverride, when ChangeId maps the member's unique name into the shared
		/// dimension. Formula members are never shared, whatever the dimension's sharing.
		/// </summary>
		public string SharedMemberId(string memberId, int type, out selroTo.GarroRen.Impl.SharingType sharing)
		{
			if (_global)
			{
				sharing = selroTo.GarroRen.Impl.SharingType.ShareDirect;
				return null;
			}

			if (_sharing == selroTo.GarroRen.Impl.SharingType.NoSharing)
			{
				sharing = selroTo.GarroRen.Impl.SharingType.NoSharing;
				return null;
			}

			if (type == MemberInfo.MDMEMBER_TYPE_FORMULA)
				sharing = selroTo.GarroRen.Impl.SharingType.NoSharing;			
			else
			{
				sharing = _sharing;

				if (_sharing == selroTo.GarroRen.Impl.SharingType.ShareDirect)
					return null;

				if (_sharing == selroTo.GarroRen.Impl.SharingType.ShareWithOverride)
					return Proxy.ChangeId(memberId, _shared_hierarhy_id);
			}

			return null;
		}

		/// <summary>
		/// Same rules as SharedMemberId without the formula case, except that an override returns
		/// the original id when ChangeId yields null.
		/// </summary>
		public string SharedPropertyGroupId(string propertyGroupId, out selroTo.GarroRen.Impl.SharingType sharing)
		{
			if (_global)
			{
				sharing = selroTo.GarroRen.Impl.SharingType.ShareDirect;
				return null;
			}

			if (_sharing == selroTo.GarroRen.Impl.SharingType.NoSharing)
			{
				sharing = selroTo.GarroRen.Impl.SharingType.NoSharing;
				return null;
			}

			sharing = _sharing;

			if (_sharing == selroTo.GarroRen.Impl.SharingType.ShareDirect)
				return null;

			// A property name carries no hierarchy, so it stands unchanged in the global dimension.
			if (_sharing == selroTo.GarroRen.Impl.SharingType.ShareWithOverride)
				return Proxy.ChangeId(propertyGroupId, _shared_hierarhy_id) ?? propertyGroupId;

			return null;
		}
	}

	class MemberInfo : selroTo.GarroRen.Impl.MemberInfo
	{
		/// <summary>
		/// These values match the numeric values of AdomdClient.MemberTypeEnum, so the enum cast in
		/// the Member constructor can be compared with them.
		/// </summary>
		public static int MDMEMBER_TYPE_REGULAR = 1;
		public static int MDMEMBER_TYPE_ALL = 2;
		public static int MDMEMBER_TYPE_MEASURE = 3;
		public static int MDMEMBER_TYPE_FORMULA = 4;


		protected MemberType _type;
		protected string _id;
		protected string _name;
		protected int _level;
		protected string _shared_id;
		protected selroTo.GarroRen.Impl.SharingType _sharing;

		/// <summary>
		/// Only regular and All members with at least one child are aggregates; for example an All
		/// member with 3 children returns true, a measure or a childless regular member false.
		/// </summary>
		public static bool IsAggregate(AdomdClient.Member m)
		{
			if (m.Type != AdomdClient.MemberTypeEnum.Regular && m.Type != AdomdClient.MemberTypeEnum.All)
				return false;

			if (m.ChildCount != 0)
				return true;
			
			return false;
		}

		/// <summary>
		/// Same rule as IsAggregate on raw values: type 2 with child count 5 gives Aggregate, type
		/// 4 gives Detail whatever the count.
		/// </summary>
		static private MemberType GetType(int type, long cc)
		{
			if (type != MDMEMBER_TYPE_REGULAR && type != MDMEMBER_TYPE_ALL)
				return MemberType.Detail;

			if (cc == 0)
				return MemberType.Detail;
			
			
			return MemberType.Aggregate;
		}
			

		/// <summary>
		/// The caller picks the columns of the rowset; a DBNull in the type, child count or level
		/// column makes Convert.ToInt32 throw.
		/// </summary>
		public MemberInfo(DataRow r, DataColumn Id, DataColumn Name, DataColumn type, DataColumn cc, DataColumn level, CubeDimensionSharingInfo share)
		{
			_id = r[Id].ToString();
			_name = r[Name].ToString();
			int t = Convert.ToInt32(r[type]);
			_type = GetType(t, Convert.ToInt32(r[cc]));

			_level = Convert.ToInt32(r[level]);

			// Runs last because it needs the finished id and the raw type code, which decides
			// formula members.
			_shared_id = share.SharedMemberId(_id, t, out _sharing);
		}

		public MemberInfo(AdomdClient.Member m, CubeDimensionSharingInfo share)
		{
			_id = m.UniqueName;
			_name = m.Caption; // as the rowsets give it (a cell set member's Name is its unique name)
			int t = (int) m.Type;
			_type = GetType(t, m.ChildCount);

			_level = m.LevelDepth;

			_shared_id = share.SharedMemberId(_id, t, out _sharing);
		}


		public MemberType type
		{
			get
			{
				return _type;
			}
		}

		public string Id
		{
			get
			{
				return _id;
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
		}

		/// <summary>
		/// Every instance reports uint.MaxValue, and assignments are discarded.
		/// </summary>
		public uint InternalId
		{
			get
			{
				return uint.MaxValue;
			}

			set
			{
			}
		}

		public int level
		{ 
			get
			{ 
				return _level;
			}
		}

		public selroTo.GarroRen.Impl.SharingType sharing
		{
			get
			{
				return _sharing;
			}
		}

		public string shared_id
		{
			get
			{
				return _shared_id;
			}
		}

		public double weight
		{
			get
			{
				return double.NaN;
			}
		}

		/// <summary>
		/// Reports the current time on each read, not the schema update time held by the sharing
		/// info.
		/// </summary>
		public DateTime LastUpdated
		{
			get
			{
				return DateTime.Now;
			}
		}

		public MetaType MetaType
		{
			get
			{
				return MetaType.Member;	
			}
		}

		/// <summary>
		/// Handlers are accepted and dropped, so this object never raises the event.
		/// </summary>
		event NotifyObjectHandler INotifyObject.OnDeleted
		{
			add
			{
			}

			remove
			{
			}
		}

		event NotifyObjectHandler INotifyObject.OnUpdated
		{
			add
			{
			}

			remove
			{
			}
		}

	}

	/// <summary>
	/// A measure needs no sharing info: it is always a detail member at level 0, unshared and with
	/// no shared id.
	/// </summary>
	class MeasureInfo : selroTo.GarroRen.Impl.MemberInfo
	{
		public static int MDMEMBER_TYPE_MEASURE = 3;

		protected string _id;
		protected string _name;

		public MeasureInfo(DataRow r, DataColumn Id, DataColumn Name)
		{
			_id = r[Id].ToString();
			_name = r[Name].ToString();
		}

		public MeasureInfo(AdomdClient.Member m)
		{
			_id = m.UniqueName;
			_name = m.Caption;
		}

		public MemberType type
		{
			get
			{
				return MemberType.Detail;
			}
		}

		public string Id
		{
			get
			{
				return _id;
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
		}

		public uint InternalId
		{
			get
			{
				return uint.MaxValue;
			}

			set
			{
			}
		}

		public int level
		{ 
			get
			{ 
				return 0;
			}
		}

		public selroTo.GarroRen.Impl.SharingType sharing
		{
			get
			{
				return selroTo.GarroRen.Impl.SharingType.NoSharing;
			}
		}

		public string shared_id
		{
			get
			{
				return null;
			}
		}

		public double weight
		{
			get
			{
				return double.NaN;
			}
		}

		public DateTime LastUpdated
		{
			get
			{
				return DateTime.Now;
			}
		}

		public MetaType MetaType
		{
			get
			{
				return MetaType.Member;
			}
		}

		event NotifyObjectHandler INotifyObject.OnDeleted
		{
			add
			{
			}

			remove
			{
			}
		}

		event NotifyObjectHandler INotifyObject.OnUpdated
		{
			add
			{
			}

			remove
			{
			}
		}
	}

	/// <summary>
	/// Holds a property group's id and name together with its id in the shared dimension, as
	/// computed by SharedPropertyGroupId.
	/// </summary>
	class PropertyGroupInfo : selroTo.GarroRen.Impl.PropertyGroupInfo
	{
		protected string _id;
		protected string _name;
		protected string _shared_id;
		protected selroTo.GarroRen.Impl.SharingType _sharing;

		public PropertyGroupInfo(DataRow r, DataColumn Id, DataColumn Name, CubeDimensionSharingInfo share)
		{
			_id = r[Id].ToString();
			_name = r[Name].ToString();

			_shared_id = share.SharedPropertyGroupId(_id, out _sharing);
		}


		public string Id
		{
			get
			{
				return _id;
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
		}

		public uint InternalId
		{
			get
			{
				return uint.MaxValue;
			}

			set
			{
			}
		}

		public selroTo.GarroRen.Impl.SharingType sharing
		{
			get
			{
				return _sharing;
			}
		}

		public string shared_id
		{
			get
			{
				return _shared_id;
			}
		}

		public DateTime LastUpdated
		{
			get
			{
				return DateTime.Now;
			}
		}

		public MetaType MetaType
		{
			get
			{
				return MetaType.PropertyGroup;	
			}
		}

		event NotifyObjectHandler INotifyObject.OnDeleted
		{
			add
			{
			}

			remove
			{
			}
		}

		event NotifyObjectHandler INotifyObject.OnUpdated
		{
			add
			{
			}

			remove
			{
			}
		}

	}

	/// <summary>
	/// A member read from a cell set, paired with the value that the cell holds for it.
	/// </summary>
	class PropertyMemberInfo : MemberInfo, selroTo.Api.Old.PropertyMemberInfo 
	{
		protected string _value;

		public PropertyMemberInfo(AdomdClient.Cell c, AdomdClient.Member m, CubeDimensionSharingInfo share)
			: base(m, share)
		{
			// A cell with no value leaves the property value null.
			_value = c.Value == null ? null : c.Value.ToString();
		}


		public string value
		{
			get
			{
				return _value;
			}
		}
	}

}
