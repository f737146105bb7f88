/*
 * Managed dual COM view of a collection of _DimensionAccessRightGroup entries. Items can be
 * reached through the default indexer, by id, by position, or by foreach, which runs through
 * GetEnumerator under DispId -4, the standard new-enum id, with a custom marshaler wrapping the
 * native enumerator as an IEnumerator. Lookup helpers report positions and membership, while Add,
 * the Remove variants, Clear and NewItem change the contents. Because the interface is dual rather
 * than IDispatch-only, declaration order is the vtable order and must not change.
 */
namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport(), Guid("360AFFCE-6634-400D-A7C7-437CE98BEA3D"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface _DimensionAccessRightGroups : System.Collections.IEnumerable
    {
        #region 멤버 부분. IEnumerable 에서 기본 상속 받음

        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x22e)]
            get;
        }


        /// <summary>
        /// 이 메서드는 인터페이스에 선언되어 있지만 직접 호출하기 위한 것은 아닙니다.
        ///대신 foreach 루프에서 'for each' 구문을 사용하면 이 메서드가 묵시적으로 
        ///호출됩니다.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();
        #endregion

        /// <summary>
        /// DispId 0 makes this the default member; the key travels as a VARIANT
        /// (UnmanagedType.Struct on object), so the native side receives whatever key type the
        /// caller boxes, such as a string or an int.
        /// </summary>
        _DimensionAccessRightGroup this[[In, MarshalAs(UnmanagedType.Struct)] object identity]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0)]
            get;
        }

        /// <summary>
        /// SpecialName marks these get_ methods as property-style accessors, offering the id and
        /// index lookups as separately typed calls beside the VARIANT indexer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x22c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new _DimensionAccessRightGroup get_ItemById([In, MarshalAs(UnmanagedType.BStr)] string Id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x22d)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new _DimensionAccessRightGroup get_ItemByIndex([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x22f)]                                                              
        new bool TryGetValue([In, MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] out _DimensionAccessRightGroup t);

        /// <summary>
        /// DispId 560 is 0x230 in hex, placing it between TryGetValue at 0x22f and IndexOf at
        /// 0x231; besides the returned item it writes a position into idx.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(560)]                                                                
        new _DimensionAccessRightGroup ItemEx([In, MarshalAs(UnmanagedType.BStr)] string Id, out int idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x231)]                                                              
        new int IndexOf([In, MarshalAs(UnmanagedType.BStr)] string Id);

        /// <summary>
        /// IndexOfItem and ContainsItem take the entry itself as an interface pointer instead of
        /// its id string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x232)]                                                             
        new int IndexOfItem([In, MarshalAs(UnmanagedType.Interface)] _DimensionAccessRightGroup t);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x233)]                                                             
        new bool Contains([In, MarshalAs(UnmanagedType.BStr)] string Id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x234)]                                                              
        new bool ContainsItem([In, MarshalAs(UnmanagedType.Interface)] _DimensionAccessRightGroup t);

        string ContainingElementKind
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x1c8)]
            get;
        }


        string TargetCollectionKind
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x1c9)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x2f3)]
        new void Add([In, MarshalAs(UnmanagedType.Interface)] _DimensionAccessRightGroup Item);

        /// <summary>
        /// Remove takes the same VARIANT-style key as the indexer, while RemoveById and
        /// RemoveByIndex each take one typed key.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x2f5)]                                                               
        new void Remove([In, MarshalAs(UnmanagedType.Struct)] object identity);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x2f6)]                                                                
        new void RemoveById([In, MarshalAs(UnmanagedType.BStr)] string Id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x2f7)]                                                                
        new void RemoveByIndex([In] int nIndex);

        /// <summary>
        /// 760 decimal is 0x2f8, the next id after RemoveByIndex at 0x2f7.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(760)]                                                                
        new void Clear();

        /// <summary>
        /// Reuses DispId 0x8cf, which _Dimension also uses for Description; dispatch ids are scoped
        /// per interface, so the two do not clash.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x8cf)]                                                              
        new _DimensionAccessRightGroup NewItem([In, MarshalAs(UnmanagedType.BStr)] string groupName);
    }
}
