/*
 * Declares COM interop views of automation objects implemented outside .NET: indexed collections
 * of Coordinate, _CubeMember, _CubeDimension, _CubeAlias, _CubeAliasGroup, _CubeAccessRightGroup
 * and CubeDimensionExportInfo items, plus CubeDimensionExportInfo, which pairs one _CubeDimension
 * with a CubeMembersCollection. No member has a body. Through ComImport and InternalCall, the
 * runtime's COM wrapper forwards each call to the native object, either through the vtable or,
 * since every interface is dual, through IDispatch by DispId. The interfaces whose names end in
 * Array are read-only. Coordinates and those ending in Collection add an indexer setter, RemoveAt,
 * Add, Clear and Remove, and two of them also have a NewItem factory.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
	/// <summary>
	/// The Guid is the interface identifier the native object is queried for, so it must match the
	/// native side exactly. For a ComImport interface, the order in which members are declared sets
	/// the vtable slot order, not the DispId values. Moving, inserting or removing a member shifts
	/// every later slot, so early-bound calls would land on the wrong native method.
	/// </summary>
	[Guid("A36888BA-22AA-4F44-916B-8D54A97EBE22")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface Coordinates : System.Collections.IEnumerable
	{
		/// <summary>
		/// DispId 0 marks this indexer as the default member, so a late-bound client that indexes
		/// the object directly reaches it without naming it.
		/// </summary>
		[DispId(0)]
		Coordinate this[[In] int Index]
		{
			// MarshalAs Interface returns a typed COM interface pointer, which the wrapper exposes
			// as Coordinate, rather than a VARIANT.
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			// The setter shares DispId 0 with the getter, and IDispatch tells them apart by the
			// property-put invoke kind. The In attribute marshals the value from caller to callee
			// only.
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Every collection in this namespace uses the same numbering: 656 IndexOf, 657 RemoveAt,
		/// 658 Add, 659 Clear, 660 Contains, 661 Count, 662 Remove. Late-bound code written against
		/// one collection therefore dispatches correctly on the others.
		/// </summary>
		[DispId(656)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int IndexOf([In][MarshalAs(UnmanagedType.Interface)] Coordinate Item);

		/// <summary>
		/// The answer comes from the native object. No comparison happens on the .NET side.
		/// </summary>
		[DispId(660)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool Contains([In][MarshalAs(UnmanagedType.Interface)] Coordinate t);

		/// <summary>
		/// Count is get-only, so the size can change only through the mutating methods below.
		/// </summary>
		[DispId(661)]
		int Count
		{
			[DispId(661)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}

		/// <summary>
		/// DispId -4 is the standard new-enumerator id. The native object returns an IEnumVARIANT,
		/// and EnumeratorToEnumVariantMarshaler wraps it as an IEnumerator so foreach works.
		/// FRestricted hides the method from type-library browsers and scripting. The new modifier
		/// is needed because IEnumerable already declares GetEnumerator.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler,\u0020CustomMarshalers,\u0020Version=2.0.0.0,\u0020Culture=neutral,\u0020PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// Removes by position, unlike Remove, which takes the item itself. The index passes in
		/// only, and the result is reported by the native object, not here.
		/// </summary>
		[DispId(657)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void RemoveAt([In] int nIndex);

		/// <summary>
		/// The item is passed as a COM interface pointer, so the object given must be one the
		/// native side can accept through the Coordinate interface.
		/// </summary>
		[DispId(658)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Add([In][MarshalAs(UnmanagedType.Interface)] Coordinate Item);

		/// <summary>
		/// Clear takes no arguments and returns nothing, so any failure on the native side can
		/// reach the caller only as an exception from the wrapper.
		/// </summary>
		[DispId(659)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Clear();

		/// <summary>
		/// Remove returns a bool from the native side, where RemoveAt returns nothing.
		/// </summary>
		[DispId(662)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool Remove([In][MarshalAs(UnmanagedType.Interface)] Coordinate Item);

		/// <summary>
		/// NewItem uses DispId 2255, outside the shared 656–662 block, and takes no arguments.
		/// Whether it also inserts the new Coordinate into this collection is decided by the native
		/// object.
		/// </summary>
		[DispId(2255)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Coordinate NewItem();
	}

	/// <summary>
	/// A read-only collection with a get-only indexer, IndexOf, Contains, Count and enumeration.
	/// Its first slots follow the same declaration order as Coordinates, up to GetEnumerator.
	/// </summary>
	[Guid("43F8CD78-E497-4E4E-B92F-81A20D789309")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface CubeAccessRightGroupsArray : System.Collections.IEnumerable
	{
		/// <summary>
		/// With no setter, entries cannot be replaced through this interface.
		/// </summary>
		[DispId(0)]
		_CubeAccessRightGroup this[[In] int Index]
		{
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// IndexOf keeps DispId 656 even though this interface has no RemoveAt or Add in between.
		/// </summary>
		[DispId(656)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int IndexOf([In][MarshalAs(UnmanagedType.Interface)] _CubeAccessRightGroup Item);

		[DispId(660)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool Contains([In][MarshalAs(UnmanagedType.Interface)] _CubeAccessRightGroup t);

		[DispId(661)]
		int Count
		{
			[DispId(661)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}

		/// <summary>
		/// The enumerator is marshaled the same way as in Coordinates.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler,\u0020CustomMarshalers,\u0020Version=2.0.0.0,\u0020Culture=neutral,\u0020PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
	}

	/// <summary>
	/// Same read-only shape as CubeAccessRightGroupsArray, with _CubeAliasGroup items.
	/// </summary>
	[Guid("A19FCB98-F0D1-4FE7-967E-0E587931AE4D")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface CubeAliasGroupsArray : System.Collections.IEnumerable
	{
		/// <summary>
		/// The getter carries DispId 0, so it is the default member for late-bound access.
		/// </summary>
		[DispId(0)]
		_CubeAliasGroup this[[In] int Index]
		{
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Contains below takes the same kind of item as IndexOf.
		/// </summary>
		[DispId(656)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int IndexOf([In][MarshalAs(UnmanagedType.Interface)] _CubeAliasGroup Item);

		[DispId(660)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool Contains([In][MarshalAs(UnmanagedType.Interface)] _CubeAliasGroup t);

		[DispId(661)]
		int Count
		{
			[DispId(661)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}

		/// <summary>
		/// GetEnumerator must stay after Count to keep the vtable layout that the native object
		/// expects.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler,\u0020CustomMarshalers,\u0020Version=2.0.0.0,\u0020Culture=neutral,\u0020PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
	}

	/// <summary>
	/// Same read-only shape again, with _CubeAlias items.
	/// </summary>
	[Guid("7921B12F-D587-4759-B09E-085F5403486C")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface CubeAliasesArray : System.Collections.IEnumerable
	{
		[DispId(0)]
		_CubeAlias this[[In] int Index]
		{
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(656)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int IndexOf([In][MarshalAs(UnmanagedType.Interface)] _CubeAlias Item);

		[DispId(660)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool Contains([In][MarshalAs(UnmanagedType.Interface)] _CubeAlias t);

		[DispId(661)]
		int Count
		{
			// The attributes here are listed in a different order than in the other interfaces.
			// Order within an attribute list has no effect; only member order matters.
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(661)]
			get;
		}

		/// <summary>
		/// The enumerator is marshaled as in the other collections, whatever order the attributes
		/// are written in.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler,\u0020CustomMarshalers,\u0020Version=2.0.0.0,\u0020Culture=neutral,\u0020PublicKeyToken=b03f5f7f11d50a3a")]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		new System.Collections.IEnumerator GetEnumerator();
	}

	/// <summary>
	/// Does not extend IEnumerable and has only two get-only properties, so it is a plain pairing
	/// object rather than a collection.
	/// </summary>
	[Guid("8BA1AB78-4AE1-4774-906F-156D0F0C65F3")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface CubeDimensionExportInfo
	{
		/// <summary>
		/// DispIds are scoped to each interface, so reusing 2255 here does not clash with NewItem
		/// in the collection interfaces.
		/// </summary>
		[DispId(2255)]
		_CubeDimension Dimension
		{
			[DispId(2255)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Returns the mutable CubeMembersCollection, so callers can add, replace or remove the
		/// members held by this export info through it.
		/// </summary>
		[DispId(2256)]
		CubeMembersCollection Members
		{
			[DispId(2256)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}

	/// <summary>
	/// The collection of CubeDimensionExportInfo objects. It has the full mutating set, and its
	/// NewItem needs a dimension.
	/// </summary>
	[Guid("49968F9C-A0D2-4873-AAA3-314D10C76DC6")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface CubeDimensionExportInfosCollection : System.Collections.IEnumerable
	{
		/// <summary>
		/// Both accessors use DispId 0, as in Coordinates.
		/// </summary>
		[DispId(0)]
		CubeDimensionExportInfo this[[In] int Index]
		{
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Equality for IndexOf, Contains and Remove is decided by the native object.
		/// </summary>
		[DispId(656)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int IndexOf([In][MarshalAs(UnmanagedType.Interface)] CubeDimensionExportInfo Item);

		[DispId(660)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool Contains([In][MarshalAs(UnmanagedType.Interface)] CubeDimensionExportInfo t);

		[DispId(661)]
		int Count
		{
			[DispId(661)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}

		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler,\u0020CustomMarshalers,\u0020Version=2.0.0.0,\u0020Culture=neutral,\u0020PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// The mutating methods follow GetEnumerator in the same slot order as in Coordinates.
		/// </summary>
		[DispId(657)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void RemoveAt([In] int nIndex);

		[DispId(658)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Add([In][MarshalAs(UnmanagedType.Interface)] CubeDimensionExportInfo Item);

		[DispId(659)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Clear();

		[DispId(662)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool Remove([In][MarshalAs(UnmanagedType.Interface)] CubeDimensionExportInfo Item);

		/// <summary>
		/// Unlike Coordinates.NewItem, this one takes the _CubeDimension that the resulting
		/// CubeDimensionExportInfo exposes through its Dimension property.
		/// </summary>
		[DispId(2255)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		CubeDimensionExportInfo NewItem([In][MarshalAs(UnmanagedType.Interface)] _CubeDimension Dimension);
	}

	/// <summary>
	/// A read-only view of _CubeDimension items; CubeDimensionsCollection below holds the same item
	/// type with mutation added.
	/// </summary>
	[Guid("AD5DBCF3-3C43-41E0-9D70-6CEDC947FDEF")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface CubeDimensionsArray : System.Collections.IEnumerable
	{
		/// <summary>
		/// There is no setter, so replacing an entry requires the Collection form.
		/// </summary>
		[DispId(0)]
		_CubeDimension this[[In] int Index]
		{
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(656)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int IndexOf([In][MarshalAs(UnmanagedType.Interface)] _CubeDimension Item);

		[DispId(660)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool Contains([In][MarshalAs(UnmanagedType.Interface)] _CubeDimension t);

		[DispId(661)]
		int Count
		{
			[DispId(661)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}

		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler,\u0020CustomMarshalers,\u0020Version=2.0.0.0,\u0020Culture=neutral,\u0020PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
	}

	/// <summary>
	/// A mutable collection of _CubeDimension items with the shared 656–662 methods but no NewItem,
	/// so items must come from elsewhere before Add.
	/// </summary>
	[Guid("8697EDB8-8D8B-41F9-A190-009C9945B246")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface CubeDimensionsCollection : System.Collections.IEnumerable
	{
		/// <summary>
		/// Setting an index replaces the entry through the same default member that reading uses.
		/// </summary>
		[DispId(0)]
		_CubeDimension this[[In] int Index]
		{
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(0)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(656)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int IndexOf([In][MarshalAs(UnmanagedType.Interface)] _CubeDimension Item);

		[DispId(660)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool Contains([In][MarshalAs(UnmanagedType.Interface)] _CubeDimension t);

		[DispId(661)]
		int Count
		{
			[DispId(661)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}

		/// <summary>
		/// The enumerator is marshaled as in every other collection here.
		/// </summary>
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler,\u0020CustomMarshalers,\u0020Version=2.0.0.0,\u0020Culture=neutral,\u0020PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		new System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// RemoveAt, Add, Clear and Remove sit in the same slot order as in Coordinates.
		/// </summary>
		[DispId(657)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void RemoveAt([In] int nIndex);

		[DispId(658)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Add([In][MarshalAs(UnmanagedType.Interface)] _CubeDimension Item);

		[DispId(659)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Clear();

		[DispId(662)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool Remove([In][MarshalAs(UnmanagedType.Interface)] _CubeDimension Item);
	}

	/// <summary>
	/// A read-only view of _CubeMember items; CubeMembersCollection is the mutable form.
	/// </summary>
	[Guid("F6319C8D-DD83-47A7-A67F-2524753019AF")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface CubeMembersArray : System.Collections.IEnumerable
	{
		/// <summary>
		/// Only get is declared, so assigning through this indexer does not compile.
		/// </summary>
		[DispId(0)]
		_CubeMember this[[In] int Index]
		{
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(656)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int IndexOf([In][MarshalAs(UnmanagedType.Interface)] _CubeMember Item);

		[DispId(660)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool Contains([In][MarshalAs(UnmanagedType.Interface)] _CubeMember t);

		[DispId(661)]
		int Count
		{
			[DispId(661)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}

		/// <summary>
		/// The enumerator is marshaled as in the other collections.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler,\u0020CustomMarshalers,\u0020Version=2.0.0.0,\u0020Culture=neutral,\u0020PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
	}

	/// <summary>
	/// The mutable _CubeMember collection that CubeDimensionExportInfo.Members returns. It has no
	/// NewItem, so members are added as existing _CubeMember objects.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("FA4827C5-6BBA-42DA-8909-092A7596F742")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface CubeMembersCollection : System.Collections.IEnumerable
	{
		/// <summary>
		/// Both accessors use DispId 0 and pass items as typed interface pointers.
		/// </summary>
		[DispId(0)]
		_CubeMember this[[In] int Index]
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(0)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(656)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int IndexOf([In][MarshalAs(UnmanagedType.Interface)] _CubeMember Item);

		[DispId(660)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool Contains([In][MarshalAs(UnmanagedType.Interface)] _CubeMember t);

		[DispId(661)]
		int Count
		{
			[DispId(661)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}

		/// <summary>
		/// The attributes are reordered here as well, which has no effect. What matters is that
		/// GetEnumerator still follows Count in declaration order.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler,\u0020CustomMarshalers,\u0020Version=2.0.0.0,\u0020Culture=neutral,\u0020PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		new System.Collections.IEnumerator GetEnumerator();

		[DispId(657)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void RemoveAt([In] int nIndex);

		/// <summary>
		/// Add takes an existing _CubeMember, because this collection has no factory of its own.
		/// </summary>
		[DispId(658)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Add([In][MarshalAs(UnmanagedType.Interface)] _CubeMember Item);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(659)]
		void Clear();

		/// <summary>
		/// As in the other collections, Remove returns the native object's bool, and RemoveAt is
		/// the positional alternative.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(662)]
		bool Remove([In][MarshalAs(UnmanagedType.Interface)] _CubeMember Item);
	}
}
