/*
 * Exposes a COM collection of alias groups to .NET, together with a callback interface for changes
 * to it. Items can be read by an identity object, by id string or by position, and probed with
 * TryGetValue, Contains or IndexOf. They are changed with Add, NewItem, the Remove variants and
 * Clear. With no InterfaceType attribute the interface binds as dual, so its members map to slots
 * in declaration order and must not be reordered.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
namespace obneDor {
	[ComImport()]
		[TypeLibType(((System.Int16)(4288)))]
		[Guid("389827AF-E4D9-3477-B685-305CDBCDD258")]
        public interface _CubeAliasGroups : System.Collections.IEnumerable
	{

		[DispId(558)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(558)]
			get;

		}

		/// <summary>
		/// The named custom marshaler wraps the COM enumerator in an IEnumerator, which lets
		/// foreach walk the groups. The new modifier hides IEnumerable.GetEnumerator, so this
		/// marshaled form is the one that gets bound.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[TypeLibFunc(((System.Int16)(1)))]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();


		/// <summary>
		/// The identity is marshaled as a VARIANT, so the caller may pass an object of any type
		/// that marshaling supports; which values resolve to a group is up to the COM object.
		/// </summary>
		[DispId(0)]
		obneDor._CubeAliasGroup this[[In, MarshalAs(UnmanagedType.Struct)] object identity]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(0)]
			get;

		}

		/// <summary>
		/// SpecialName marks this and get_ItemByIndex as accessors of indexed properties, which C#
		/// can only express as plain methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[SpecialName]
		[DispId(556)]
		obneDor._CubeAliasGroup get_ItemById([In, MarshalAs(UnmanagedType.BStr)] string Id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[SpecialName]
		[DispId(557)]
		obneDor._CubeAliasGroup get_ItemByIndex([In] int Index);

		/// <summary>
		/// Reports success through the bool and hands back the group through the out parameter,
		/// giving a lookup with a result flag instead of a direct return.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(559)]
		bool TryGetValue([In, MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface), Out] out obneDor._CubeAliasGroup t);

		/// <summary>
		/// Returns the group and writes its position to idx in one call, so no separate IndexOf
		/// call is needed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(560)]
		obneDor._CubeAliasGroup ItemEx([In, MarshalAs(UnmanagedType.BStr)] string Id, [Out] out int idx);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(561)]
		int IndexOf([In, MarshalAs(UnmanagedType.BStr)] string Id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(562)]
		int IndexOfItem([In, MarshalAs(UnmanagedType.Interface)] obneDor._CubeAliasGroup t);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(563)]
		bool Contains([In, MarshalAs(UnmanagedType.BStr)] string Id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(564)]
		bool ContainsItem([In, MarshalAs(UnmanagedType.Interface)] obneDor._CubeAliasGroup t);

		[DispId(456)]
		string ContainingElementKind
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(456)]
			get;

		}

		[DispId(457)]
		string TargetCollectionKind
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(457)]
			get;

		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(755)]
		void Add([In, MarshalAs(UnmanagedType.Interface)] obneDor._CubeAliasGroup Item);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(757)]
		void Remove([In, MarshalAs(UnmanagedType.Struct)] object identity);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(758)]
		void RemoveById([In, MarshalAs(UnmanagedType.BStr)] string Id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(759)]
		void RemoveByIndex([In] int nIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(760)]
		void Clear();

		/// <summary>
		/// NewItem takes a name and returns an _AliasGroup, not the _CubeAliasGroup type used by
		/// every other member here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(756)]
		obneDor._AliasGroup NewItem([In, MarshalAs(UnmanagedType.BStr)] string Name);

	}
	/// <summary>
	/// A separate callback interface with its own Guid: a listener implements OnAdd and OnDelete,
	/// and each receives a CubeAliasGroupsArray in parameters named added and deleted.
	/// </summary>
	[ComImport()]
		[TypeLibType(((System.Int16)(4096)))]
		[Guid("A99AF1C1-DE5B-4564-B965-7F55415E34A2")]
		[InterfaceType(((System.Int16)(2)))]
        public interface _CubeAliasGroupsEvents
	{

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(255)]
		void OnAdd([In, MarshalAs(UnmanagedType.Interface)] obneDor.CubeAliasGroupsArray added);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(256)]
		void OnDelete([In, MarshalAs(UnmanagedType.Interface)] obneDor.CubeAliasGroupsArray deleted);
	}
}
