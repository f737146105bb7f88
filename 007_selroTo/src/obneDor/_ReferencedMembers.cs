namespace obneDor
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The interface GUID and the slot order of the members below must agree with the server's type
	/// library. A mismatch fails either the QueryInterface for this GUID or the calls that land in
	/// shifted slots.
	/// </summary>
	[ComImport, Guid("40E9B514-7384-423E-AE1B-810B889E75E0"), TypeLibType(((short) (TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)))]
	public interface _ReferencedMembers : System.Collections.IEnumerable
	{
		[DispId(0x22e)] int Count {
			[DispId(0x22e), MethodImpl(MethodImplOptions.InternalCall)] get;
		}
		/// <summary>
		/// FRestricted hides this enumerator from late-bound member lists, but foreach still
		/// reaches it. The custom marshaler turns the server's IEnumVARIANT into an IEnumerator one
		/// VARIANT at a time.
		/// </summary>
		[TypeLibFunc(((short) (TypeLibFuncFlags.FRestricted))), DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// The indexer's key is marshaled as a VARIANT (UnmanagedType.Struct), so any boxed value
        /// can be passed.
        /// </summary>
        [DispId(0)]
        _Member this[[In, MarshalAs(UnmanagedType.Struct)] object identity]
		{
			[DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
		}
        /// <summary>
        /// SpecialName on these two methods follows the compiler's marking for property accessors.
        /// </summary>
        [DispId(0x22c), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Member get_ItemById([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(0x22d), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Member get_ItemByIndex([In] int Index);
        /// <summary>
        /// ItemEx returns the member and also reports its position through idx.
        /// </summary>
        [DispId(0x22f), MethodImpl(MethodImplOptions.InternalCall)]
        bool TryGetValue([In, MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] out _Member t);
        [DispId(0x230), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Member ItemEx([In, MarshalAs(UnmanagedType.BStr)] string Id, out int idx);
        [DispId(0x231), MethodImpl(MethodImplOptions.InternalCall)]
        int IndexOf([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x232)]
        int IndexOfItem([MarshalAs(UnmanagedType.Interface), In] _Member t);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x233)]
        bool Contains([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(0x234), MethodImpl(MethodImplOptions.InternalCall)]
        bool ContainsItem([In, MarshalAs(UnmanagedType.Interface)] _Member t);
        [DispId(0x1c8)] string ContainingElementKind {
			[MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c8)] [return: MarshalAs(UnmanagedType.BStr)] get;
		}
		[DispId(0x1c9)] string TargetCollectionKind {
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(0x1c9), MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
        /// <summary>
        /// Remove takes the same VARIANT-style key as the indexer, while RemoveById and
        /// RemoveByIndex each take one typed key.
        /// </summary>
        [DispId(0x2f3), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] _Member Item);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f5)]
        void Remove([MarshalAs(UnmanagedType.Struct), In] object identity);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f6)]
        void RemoveById([MarshalAs(UnmanagedType.BStr), In] string Id);
        [DispId(0x2f7), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveByIndex([In] int nIndex);
        [DispId(760), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x483)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Member AddByName([MarshalAs(UnmanagedType.BStr), In] string Name);
        /// <summary>
        /// Resolve, TryResolve and TryResolveSafe all take an id expression string. TryResolveSafe
        /// reports success through its bool and hands the member back through Item.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41f)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Member Resolve([In, MarshalAs(UnmanagedType.BStr)] string idExpression);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x420)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Member TryResolve([In, MarshalAs(UnmanagedType.BStr)] string idExpression);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x421)]
        bool TryResolveSafe([In, MarshalAs(UnmanagedType.BStr)] string idExpression, [MarshalAs(UnmanagedType.Interface)] out _Member Item);
    }
}
