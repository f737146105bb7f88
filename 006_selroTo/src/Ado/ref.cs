using System;

using selroTo.Api;
using selroTo.Ado;

/*---- group standard selroto ----*/
namespace selroTo.Ado
{
	interface IRoot
	{
		selroTo.GarroRen.Impl.MemberInfo root
		{
			get;
		}
	}

	//some enums
	public enum SchemaSource
	{
		MDSCHEMA_MEMBERS,
		MDSCHEMA_PROPERTIES,
		MDSCHEMA_MEASURES,
		MDSCHEMA_HIERARCHIES,
		MDSCHEMA_DIMENSIONS,
		MDSCHEMA_LEVELS,
		MDSCHEMA_CUBES
	}
}


namespace selroTo.Api.Old
{
	public interface AliasMemberInfo
		: selroTo.GarroRen.Impl.MemberInfo
	{
		string alias { get; }
	}

	public interface CubeDimensionInfo
		: DimensionInfo
	{
		selroTo.GarroRen.Impl.SharingType sharing { get; }
		string shared_id { get; }
	}

	public interface CubeInfo
		: selroTo.GarroRen.Identity
	{
		string description { get; }
		string formula { get; }
		string dependencies { get; }
		bool use_dependencies { get; }
		bool from_relational_source { get; }
	}

	public interface DimensionInfo
		: selroTo.GarroRen.Identity
	{
		string description { get; }
		int max_level { get; }
	}

	public interface ISelroto : IDisposable
	{
		string[] FactSecurityRangeMembers(string cubeName, int rangeIndex, int dimensionIndex);

		int FactSecurityMemberCount(string cubeName, int rangeIndex, int dimensionIndex);

		string FactSecurityMemberName(string cubeName, int rangeIndex, int dimensionIndex, int memberIndex);

		GridMetrics GridInit(string gridName, string cubeName, ref PageDimension[] pages, ref ColumnRowDimension[] columns, ref ColumnRowDimension[] rows, bool hierarchyView, string sliceName, bool hideEmptyRows, bool hideEmptyColumns, string rowConstraints, string columnConstraints);

		void GridFree(string gridName);

		GridDimension[] GridColumnDimensionMembers(string gridName, IndexRange indexRange);

		GridDimension[] GridRowDimensionMembers(string gridName, IndexRange indexRange);

		void GridSave(string gridName, string sliceName);

		int GridExpandRows(string gridName, int columnIndex, int rowIndex);

		int GridExpandColumns(string gridName, int columnIndex, int rowIndex);

		ValidationStatus GridValidateRowConstraints(string gridName, string rowConstraints);

		ValidationStatus GridValidateColumnConstraints(string gridName, string columnConstraints);

		FactData[] GridReadData(string gridName, IndexRange columnIndexRange, IndexRange rowIndexRange);
	}

	public interface PropertyMemberInfo
		: selroTo.GarroRen.Impl.MemberInfo
	{
		string value { get; }
	}

	public interface SliceInfo
		: selroTo.GarroRen.Identity
	{
	}
}


/*---- namespace selroTo.GarroRen ----*/
namespace selroTo.GarroRen
{
	public interface ICacheValue<T> where T : selroTo.Api.Meta
	{
		bool TryGetCachedValue(string id, out T t);
	}

	public interface IDumpCollection
	{
		void Dump(selroTo.Api.IDumpWriter dumpWriter, string offset);

		string Text { get; }

		/// <summary>
		/// Gets the number of instances currently cached in the collection.
		/// </summary>
		int CacheCount { get; }

		/// <summary>
		/// For debug purposes
		/// </summary>
		/// <param name="index"></param>
		/// <returns>Cached instance of the object the collection is holding, or null</returns>
		IInlineDumpObject CacheItem(int index);

		/// <summary>
		/// Indicates whether the order of the elements in the collection is defined.
		/// </summary>
		bool OrderDefined { get; }
	}

	public interface IIdentityChanger
	{
		void ChangeIdentity(string oldId, string newId);
	}

	public interface IInlineDumpObject
	{
		void Dump(selroTo.Api.IDumpWriter dumpWriter, string offset);

		string Text { get; }

		string Id { get; }
	}

	internal interface IKeyCollection<T>
	{
		/// <summary>
		/// The key is an integer, as opposed to the string ids used elsewhere.
		/// </summary>
		T GetValueByKey(int key);			
	}

	public interface IResettable
	{
		void Reset();
	}

	/// <summary>
	/// Unlike InternalObject, the internal id can also be set here.
	/// </summary>
	public interface Identity : selroTo.Api.Meta, selroTo.Api.INotifyObject, InternalObject
	{
		uint InternalId { get; set; }
	}

	public interface InternalMember
	{
		string[] ParentsIds { get; }
	}

	public interface InternalObject
	{
		uint InternalId { get; }
	}

	interface RWHelper
	{
		void LoadIdFromName();
	}
}


/*---- namespace selroTo.GarroRen.Impl ----*/
namespace selroTo.GarroRen.Impl
{
	public interface AliasGroupInfo
		: Identity
	{
		SharingType sharing { get; }
		string shared_id { get; }
	}

	/// <summary>
	/// Have a look at ProxyObject's ICubeMembersSource
	/// </summary>
	internal interface ICubeMembersSource : IMembersSource
	{
		/// <summary>
		/// The members returned are cube-typed, narrowing those of IMembersSource.
		/// </summary>
		selroTo.Api.CubeMember EnsureMember(MemberInfo mbi);
		selroTo.Api.CubeMember EnsureNewMember(string memberName);
		selroTo.Api.CubeAliasGroup EnsureAliasGroup(AliasGroupInfo agi);
		selroTo.Api.CubeAliasGroup EnsureNewAliasGroup(string name);
		selroTo.Api.CubePropertyGroup EnsurePropertyGroup(PropertyGroupInfo pgi);
	}


	/// <summary>
	/// Have a look at ProxyObject's IMemberSource
	/// </summary>
	internal interface IMembersSource
	{
		// Creates member if not existing.
		selroTo.Api.Member EnsureMember(MemberInfo mbi);
		selroTo.Api.Member EnsureNewMember(string name);
		selroTo.Api.AliasGroup EnsureAliasGroup(AliasGroupInfo agi);
		selroTo.Api.AliasGroup EnsureNewAliasGroup(string name);
		selroTo.Api.PropertyGroup EnsurePropertyGroup(PropertyGroupInfo pgi);
	}


	/// <summary>
	/// A cached object of level 1: its identity, its state, its wire form and a way to drop its cache.
	/// </summary>
	internal interface IResettableObject : selroTo.GarroRen.Identity, IResettable, selroTo.Tcp.RW.IRead, selroTo.Tcp.RW.IWrite, RWHelper
	{
		selroTo.Api.Connection Connection { get; }
		bool IsModified { get; set; }
		void Dump(selroTo.Api.IDumpWriter dumpWriter, string offset);
	}

	/// <summary>
	/// A cached collection of level 1, read through its source by id or position.
	/// </summary>
	internal interface IResettableMetaCollection<T> : selroTo.Api.IMetaCollection<T>, ICacheValue<T>
		where T : selroTo.Api.Meta
	{
	}

	internal interface IResettableMetaCollection2<T> : IResettableMetaCollection<T>,
		ICacheValue<T>, IIdentityChanger, IDumpCollection, IKeyCollection<T>
		where T : selroTo.Api.Meta
	{
		T Item2(string id);
		bool TryGetValue2(string id, out T t);
		T ItemEx2(string id, out int idx);

		bool TryGetCachedValue2(string id, out T t);

		int IndexOf2(string id);
		int IndexOf2(T t);
		bool Contains2(string id);
		bool Contains2(T t);
	}

	public interface MemberInfo : selroTo.GarroRen.Identity
	{
		selroTo.Api.MemberType type { get; }

		int level { get; }

		SharingType sharing { get; }

		string shared_id { get; }

		double weight { get; }
	}

	public interface PropertyGroupInfo : selroTo.GarroRen.Identity
	{
		SharingType sharing { get; }

		string shared_id { get; }
	}

	/// <summary>
	/// A subset as the server lists it: its identity only, its members are read apart.
	/// </summary>
	public interface SubsetInfo : selroTo.GarroRen.Identity
	{
	}

	/// <summary>
	/// Tells whether a member, alias group or property group is local to the dimension, taken as is
	/// from a shared one, or shared with local overrides. shared_id identifies the source when it
	/// is shared.
	/// </summary>
	public enum SharingType
	{
		NoSharing,
		ShareDirect,
		ShareWithOverride
	}

}


/*---- namespace selroTo.ProxyObjects ---*/
namespace selroTo.ProxyObjects
{
	public interface ICubeMembersSource
	{
		/// <summary>
		/// If not cached or not stored yet, stuff the member
		/// </summary>
		CubeMember EnsureMember(selroTo.Api.CubeMember wrappedMember);

		/// <summary>
		/// If not cached or not stored yet, stuff the aliasgroup
		/// </summary>
		CubeAliasGroup EnsureAliasGroup(selroTo.Api.CubeAliasGroup wrappedAliasGroup);

		/// <summary>
		/// If not cached or not stored yet, stuff the propertygroup
		/// </summary>
		CubePropertyGroup EnsurePropertyGroup(selroTo.Api.CubePropertyGroup wrappedPropertyGroup);
	}

	public interface IMembersSource
	{
		Member EnsureMember(selroTo.Api.Member wrappedMember);
		AliasGroup EnsureAliasGroup(selroTo.Api.AliasGroup wrappedAliasGroup);
		PropertyGroup EnsurePropertyGroup(selroTo.Api.PropertyGroup wrappedPropertyGroup);
	}
}
