/*
 * Gives managed code a typed view of a COM collection of _Dimension objects. Every member is
 * marked InternalCall on a ComImport interface, so the runtime forwards each call to the COM
 * object by its DispId and no managed body runs. Items can be reached by a VARIANT identity
 * through the indexer, by string Id or by integer index, and callers can test membership or find a
 * position by Id or by item reference. The collection can add an existing item, create one from a
 * name, remove by identity, Id or index, and clear. A foreach over it goes through GetEnumerator,
 * which converts the COM enumerator.
 */
namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this Guid binds the interface to the COM interface of that IID. TypeLibType
    /// 4288 combines the dual, non-extensible and dispatchable flags, so the COM object can be
    /// called through the vtable or through IDispatch.
    /// </summary>
    [ComImport()]
    [Guid("29AF9F80-4711-3055-9F64-96F839BD94D8")]
    [TypeLibType(((short)(4288)))]
    public interface _Dimensions : IEnumerable
    {
        
        [DispId(558)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(558)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM, so COM clients and foreach reach the same
        /// enumerator. The custom marshaler wraps the returned IEnumVARIANT as an IEnumerator.
        /// TypeLibFunc 1 marks the method restricted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(0x0001)))]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Custo" +
            "mMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        
        /// <summary>
        /// The identity travels as a VARIANT (UnmanagedType.Struct), so the compiler does not check
        /// the key's type; the COM object decides which key types it accepts.
        /// </summary>
        [DispId(0)]
        _Dimension this[[In()] [MarshalAs(UnmanagedType.Struct)] object identity]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Together with get_ItemByIndex, this offers a typed lookup with a BSTR Id, where the
        /// indexer takes an untyped VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(556)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Dimension get_ItemById([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(557)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Dimension get_ItemByIndex([In()] int Index);
        
        /// <summary>
        /// The COM object fills t through the out parameter, and the bool result reports whether
        /// the Id was found. A caller can therefore test and fetch in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(559)]
        bool TryGetValue([In()] [MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] out _Dimension t);
        
        /// <summary>
        /// Returns the matching item and also its position in idx, which the indexer and IndexOf
        /// would otherwise give in two calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(560)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Dimension ItemEx([In()] [MarshalAs(UnmanagedType.BStr)] string Id, out int idx);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(561)]
        int IndexOf([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        /// <summary>
        /// Looks the item up by interface reference rather than by Id; ContainsItem below does the
        /// same for membership.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(562)]
        int IndexOfItem([In()] [MarshalAs(UnmanagedType.Interface)] _Dimension t);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(563)]
        bool Contains([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(564)]
        bool ContainsItem([In()] [MarshalAs(UnmanagedType.Interface)] _Dimension t);
        
        /// <summary>
        /// Read-only BSTR, like TargetCollectionKind below. Neither has a setter, so managed code
        /// can only read the value the COM object reports.
        /// </summary>
        [DispId(456)]
        string ContainingElementKind
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(456)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(457)]
        string TargetCollectionKind
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(457)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Add takes a _Dimension the caller already holds, while NewItem at the end of the
        /// interface asks the COM object to create one from a name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(755)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] _Dimension Item);
        
        /// <summary>
        /// Like the indexer, Remove takes a VARIANT identity; RemoveById and RemoveByIndex are the
        /// typed forms.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(757)]
        void Remove([In()] [MarshalAs(UnmanagedType.Struct)] object identity);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(758)]
        void RemoveById([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(759)]
        void RemoveByIndex([In()] int nIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(760)]
        void Clear();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(756)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Dimension NewItem([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
    }
}
