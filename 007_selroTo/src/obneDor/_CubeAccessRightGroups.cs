/*
 * Declares the COM collection of cube access right entries. It covers lookup by identity, id or
 * index, membership and position tests, removal, clearing and creation of new entries. The
 * interface is both a dual COM interface and IEnumerable, so .NET code can use foreach while
 * script clients enumerate through the standard new-enum DispId. Every call is forwarded by COM
 * interop, and the declaration order fixes the vtable slots, so members must not be reordered.
 */
namespace obneDor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /**
     * CubeAccessRightGroups
     * 
     * Colección de objetos CubeAccessRightGroup.
     */
    [ComImportAttribute()]
    [GuidAttribute("B0A8299F-8A8B-4CB3-8C01-AD246008CEAA")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _CubeAccessRightGroups : System.Collections.IEnumerable {
        [DispId(558)]
        int Count {
            [DispId(558)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the returned COM
        /// IEnumVARIANT as an IEnumerator, and FRestricted hides the member from type browsers and
        /// script.
        /// </summary>
        [DispId(-4)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes this indexer the default member, so script code
        /// can write groups(x); the identity is passed as a VARIANT.
        /// </summary>
        [DispId(0)]
        obneDor._CubeAccessRightGroup this[[System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Struct)] object identity] {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// SpecialName marks this as the getter of an indexed property named ItemById, which C#
        /// cannot declare by name, so it appears as a plain method; get_ItemByIndex below follows
        /// the same pattern.
        /// </summary>
        [DispId(556)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        obneDor._CubeAccessRightGroup get_ItemById([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(557)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        obneDor._CubeAccessRightGroup get_ItemByIndex([System.Runtime.InteropServices.In] int Index);
        /// <summary>
        /// Returns whether the id was found and passes the entry back through t, so a caller needs
        /// no separate Contains call before reading it.
        /// </summary>
        [DispId(559)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool TryGetValue([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] out obneDor._CubeAccessRightGroup t);
        /// <summary>
        /// Returns the entry for the id and also its position through idx, in one call instead of
        /// IndexOf followed by get_ItemByIndex.
        /// </summary>
        [DispId(560)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        obneDor._CubeAccessRightGroup ItemEx([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.BStr)] string Id, out int idx);
        [DispId(561)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int IndexOf([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.BStr)] string Id);
        /// <summary>
        /// The paired members IndexOf/IndexOfItem and Contains/ContainsItem answer the same
        /// question, keyed by id string or by the entry object itself.
        /// </summary>
        [DispId(562)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int IndexOfItem([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Interface)] obneDor._CubeAccessRightGroup t);
        [DispId(563)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool Contains([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(564)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool ContainsItem([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Interface)] obneDor._CubeAccessRightGroup t);
        /// <summary>
        /// ContainingElementKind and TargetCollectionKind are read-only strings supplied by the COM
        /// side; no setter is declared for either.
        /// </summary>
        [DispId(456)]
        string ContainingElementKind {
            [DispId(456)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(457)]
        string TargetCollectionKind {
            [DispId(457)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(755)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Interface)] obneDor._CubeAccessRightGroup Item);
        /// <summary>
        /// Removes by the same VARIANT identity the default indexer accepts; RemoveById and
        /// RemoveByIndex are the typed forms of the same removal.
        /// </summary>
        [DispId(757)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Remove([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Struct)] object identity);
        [DispId(758)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void RemoveById([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(759)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void RemoveByIndex([System.Runtime.InteropServices.In] int nIndex);
        [DispId(760)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Clear();
        /// <summary>
        /// Takes a security group name as a string and returns the created entry as an interface
        /// pointer.
        /// </summary>
        [DispId(2255)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        obneDor._CubeAccessRightGroup NewItem([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.BStr)] string groupName);
    }
}
