/*
 * Declares a COM-imported dual interface through which managed code works with a collection of
 * _CubeMember objects owned by a COM server. No managed logic runs here: the runtime callable
 * wrapper forwards each call to the server and marshals strings as BSTRs and members as COM
 * interface pointers. Items can be fetched by a VARIANT key, an Id string or an index, tested for,
 * located, added, removed, cleared and resolved from an id expression. foreach works through the
 * custom-marshaled GetEnumerator.
 */
namespace obneDor
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Being dual, the interface can be called through its vtable or late-bound through IDispatch
	/// with the DispIds below. For a ComImport interface the declaration order must match the
	/// server's vtable slots, so inserting, removing or reordering a member shifts every later call
	/// onto the wrong slot.
	/// </summary>
	[ComImport, TypeLibType(((short) (TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual))), Guid("6CBF4C98-2864-4F02-BC28-B323BB810A69")]
	public interface _ReferencedCubeMembers : System.Collections.IEnumerable
	{
		[DispId(0x22e)] int Count {
			[DispId(0x22e), MethodImpl(MethodImplOptions.InternalCall)] get;
		}
		/// <summary>
		/// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the server's
		/// IEnumVARIANT as an IEnumerator, and new makes this the method that foreach over
		/// IEnumerable reaches.
		/// </summary>
		[DispId(-4), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(((short) (TypeLibFuncFlags.FRestricted)))]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 is the default member, so late-bound callers that index the collection directly
        /// land here. The key travels as a VARIANT, and how it is read is up to the server.
        /// </summary>
        [DispId(0)]
        _CubeMember this[[In, MarshalAs(UnmanagedType.Struct)] object identity]
		{
			[DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
		}
        [DispId(0x22c), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        _CubeMember get_ItemById([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22d), SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        _CubeMember get_ItemByIndex([In] int Index);
        /// <summary>
        /// The out parameters here, in ItemEx and in TryResolveSafe are filled from the server's
        /// output pointers once the call returns.
        /// </summary>
        [DispId(0x22f), MethodImpl(MethodImplOptions.InternalCall)]
        bool TryGetValue([In, MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] out _CubeMember t);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x230)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _CubeMember ItemEx([In, MarshalAs(UnmanagedType.BStr)] string Id, out int idx);
        [DispId(0x231), MethodImpl(MethodImplOptions.InternalCall)]
        int IndexOf([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x232)]
        int IndexOfItem([MarshalAs(UnmanagedType.Interface), In] _CubeMember t);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x233)]
        bool Contains([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(0x234), MethodImpl(MethodImplOptions.InternalCall)]
        bool ContainsItem([MarshalAs(UnmanagedType.Interface), In] _CubeMember t);
        [DispId(0x1c8)] string ContainingElementKind {
			[DispId(0x1c8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
		}
		[DispId(0x1c9)] string TargetCollectionKind {
			[MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c9)] [return: MarshalAs(UnmanagedType.BStr)] get;
		}
        /// <summary>
        /// Add hands over an existing member, whereas AddByName sends only a name and gets back
        /// whatever member the server returns.
        /// </summary>
        [DispId(0x2f3), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.Interface), In] _CubeMember Item);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f5)]
        void Remove([MarshalAs(UnmanagedType.Struct), In] object identity);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f6)]
        void RemoveById([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f7)]
        void RemoveByIndex([In] int nIndex);
        [DispId(760), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        [DispId(0x483), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _CubeMember AddByName([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(0x41f), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _CubeMember Resolve([In, MarshalAs(UnmanagedType.BStr)] string idExpression);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x420)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _CubeMember TryResolve([In, MarshalAs(UnmanagedType.BStr)] string idExpression);
        [DispId(0x421), MethodImpl(MethodImplOptions.InternalCall)]
        bool TryResolveSafe([In, MarshalAs(UnmanagedType.BStr)] string idExpression, [MarshalAs(UnmanagedType.Interface)] out _CubeMember Item);
    }
}
