/*
 * Exposes the COM collection of aliases inside one alias group, plus its change callback
 * interface. It has the same lookup, probe and edit members as the alias group collection, keyed
 * by id, position or an identity object. It also converts between member ids and aliases, and its
 * NewItem builds an entry from an _Alias object. Because the interface binds as dual by default,
 * declaration order fixes the slot each call uses, so members must stay in this order.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
namespace obneDor {
	[ComImport()]
		[TypeLibType(((System.Int16)(4288)))]
		[Guid("C8F1B6C6-6920-3BF8-A8DA-F00933962B5A")]
        public interface _CubeAliases : System.Collections.IEnumerable
	{

		[DispId(558)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(558)]
			get;

		}

		/// <summary>
		/// The enumerator marshaler turns the COM enumeration into an IEnumerator for foreach; new
		/// hides the inherited IEnumerable.GetEnumerator so this marshaled version is bound.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[TypeLibFunc(((System.Int16)(1)))]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();


		/// <summary>
		/// The identity argument travels as a VARIANT, so it may be any marshalable object; which
		/// values match an alias is decided by the COM object.
		/// </summary>
		[DispId(0)]
		obneDor._CubeAlias this[[In, MarshalAs(UnmanagedType.Struct)] object identity]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(0)]
			get;

		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[SpecialName]
		[DispId(556)]
		obneDor._CubeAlias get_ItemById([In, MarshalAs(UnmanagedType.BStr)] string Id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[SpecialName]
		[DispId(557)]
		obneDor._CubeAlias get_ItemByIndex([In] int Index);

		/// <summary>
		/// Returns the lookup result as a bool and the alias through the out parameter, instead of
		/// returning the alias directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(559)]
		bool TryGetValue([In, MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface), Out] out obneDor._CubeAlias t);

		/// <summary>
		/// Returns the alias and writes its position to idx in a single call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(560)]
		obneDor._CubeAlias ItemEx([In, MarshalAs(UnmanagedType.BStr)] string Id, [Out] out int idx);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(561)]
		int IndexOf([In, MarshalAs(UnmanagedType.BStr)] string Id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(562)]
		int IndexOfItem([In, MarshalAs(UnmanagedType.Interface)] obneDor._CubeAlias t);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(563)]
		bool Contains([In, MarshalAs(UnmanagedType.BStr)] string Id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(564)]
		bool ContainsItem([In, MarshalAs(UnmanagedType.Interface)] obneDor._CubeAlias t);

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
		void Add([In, MarshalAs(UnmanagedType.Interface)] obneDor._CubeAlias Item);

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
		/// This uses the same DispId as _CubeAliasGroup.MemberToAlias, but it returns the
		/// _CubeAlias object instead of a BSTR string, so the caller gets the whole alias entry for
		/// a member id.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(2255)]
		obneDor._CubeAlias MemberToAlias([In, MarshalAs(UnmanagedType.BStr)] string strMemberId);

		/// <summary>
		/// Reverse lookup: an alias string in, the matching _CubeMember interface out.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(2256)]
		obneDor._CubeMember AliasToMember([In, MarshalAs(UnmanagedType.BStr)] string strAlias);

		/// <summary>
		/// NewItem here is passed an existing _Alias interface, whereas _CubeAliasGroups.NewItem
		/// takes only a name string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(2257)]
		obneDor._CubeAlias NewItem([In, MarshalAs(UnmanagedType.Interface)] obneDor._Alias dbAlias);

	}
	/// <summary>
	/// Callback interface with its own Guid; a listener implements OnAdd and OnDelete, which
	/// receive CubeAliasesArray values named added and deleted.
	/// </summary>
	[ComImport()]
		[TypeLibType(((System.Int16)(4096)))]
		[Guid("B9822E7C-01B0-46DA-BD46-18B35AFAD023")]
		[InterfaceType(((System.Int16)(2)))]
        public interface _CubeAliasesEvents
	{

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(255)]
		void OnAdd([In, MarshalAs(UnmanagedType.Interface)] obneDor.CubeAliasesArray added);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(256)]
		void OnDelete([In, MarshalAs(UnmanagedType.Interface)] obneDor.CubeAliasesArray deleted);
	}
}
