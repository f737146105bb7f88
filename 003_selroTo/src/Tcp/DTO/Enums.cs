using System;

namespace selroTo.Tcp.DTO
{
	// The small enums of the wire records. Each travels as an Int32 (see Reader/Writer); the code
	// gives no numbers, so they are numbered in declaration order, except VariantType.

	/// <summary>
	/// What an edit does to a metadata object.
	/// </summary>
	public enum MetaOperation
	{
		Added,
		Modified,
		Deleted
	}

	/// <summary>
	/// How an edit of a child in a hierarchy treats the child's own descendants.
	/// </summary>
	public enum HierarchyOperation
	{
		None,
		DelRecurs
	}

	/// <summary>
	/// The kind of program that connects.
	/// </summary>
	public enum ClientType
	{
		CLIENT
	}

	/// <summary>
	/// The relational connection asked about.
	/// </summary>
	public enum RtConnectType
	{
		Unspecified
	}

	/// <summary>
	/// When a cube's SQL generator synchronizes.
	/// </summary>
	public enum SyncType
	{
		OnDemand
	}

	/// <summary>
	/// When the relational tables of a database synchronize.
	/// </summary>
	public enum SynchronizationType
	{
		OnDemand
	}

	/// <summary>
	/// Whether a transfer takes a whole dimension or the listed members.
	/// </summary>
	public enum TransferRange
	{
		ALL,
		SUBSET
	}

	/// <summary>
	/// Which cube of a transfer a dimension belongs to.
	/// </summary>
	public enum DimensionLocation
	{
		SOURCECUBE,
		DESTINATIONCUBE
	}

	/// <summary>
	/// Type of a cell value.
	/// </summary>
	public enum ValueType
	{
		MISSING,
		DOUBLE,
		STRING,
		ERR
	}

	/// <summary>
	/// COM VARTYPE numbers: a Variant keeps its type as a UInt16 in bytes 0-1 of its VARIANT image.
	/// </summary>
	[Flags]
	public enum VariantType : ushort
	{
		VT_EMPTY = 0,
		VT_I2 = 2,
		VT_I4 = 3,
		VT_R4 = 4,
		VT_R8 = 5,
		VT_BSTR = 8,
		VT_ERROR = 10,
		VT_BOOL = 11,
		VT_VARIANT = 12,
		VT_ARRAY = 0x2000,
		VT_BYREF = 0x4000
	}
}
