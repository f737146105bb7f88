/*
 * Declares a COM-imported collection of _SliceDimension items with the same shape as the
 * access-right group collection. The runtime forwards each call by DispId, converting strings to
 * BSTR and identity keys to VARIANT. Items are reached by a VARIANT key, by Id string or by int
 * index. Lookups return the item, its position or a found flag, and foreach enumerates through
 * GetEnumerator. Add, the Remove family, Clear and AddByName change the collection.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
    /// <summary>
    /// The Guid must equal the COM IID. TypeLibType 4288 marks the interface dual, nonextensible
    /// and dispatchable.
    /// </summary>
    [Guid("81A47860-052B-4BF1-87B6-990AC43FF497")]
    [ComImport]
    [TypeLibType(4288)]
    public interface _SliceDimensions : IEnumerable
    {
        [DispId(558)]
        int Count { [DispId(558), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        /// <summary>
        /// DispId -4 is the new-enum ID. The custom marshaler turns the COM IEnumVARIANT into an
        /// IEnumerator, and new makes foreach bind to this declaration rather than to
        /// IEnumerable's.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(1)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// The default indexer takes a VARIANT identity, so the COM object decides how to read a
        /// string or numeric key.
        /// </summary>
        [DispId(0)]
        _SliceDimension this[
                       [In][MarshalAs(UnmanagedType.Struct)] object identity] {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)] get;
        }

        /// <summary>
        /// It is a SpecialName method because C# has no named indexers. get_ItemByIndex below
        /// follows the same pattern.
        /// </summary>
        [DispId(556)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [SpecialName]
        _SliceDimension get_ItemById([In][MarshalAs(UnmanagedType.BStr)] string Id);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(557)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        _SliceDimension get_ItemByIndex([In] int Index);

        /// <summary>
        /// Reports a missing Id through the bool return, and hands back the item through the out
        /// interface t.
        /// </summary>
        [DispId(559)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool TryGetValue([In][MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] out _SliceDimension t);

        /// <summary>
        /// Returns both the item and its index for Id in one COM call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(560)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _SliceDimension ItemEx([In][MarshalAs(UnmanagedType.BStr)] string Id, out int idx);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(561)]
        int IndexOf([In][MarshalAs(UnmanagedType.BStr)] string Id);

        /// <summary>
        /// Lookups by item pass the interface pointer, and the COM object decides whether two items
        /// match.
        /// </summary>
        [DispId(562)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int IndexOfItem([In][MarshalAs(UnmanagedType.Interface)] _SliceDimension t);

        [DispId(563)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool Contains([In][MarshalAs(UnmanagedType.BStr)] string Id);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(564)]
        bool ContainsItem([In][MarshalAs(UnmanagedType.Interface)] _SliceDimension t);

        [DispId(456)]
        string ContainingElementKind
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(456)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(457)]
        string TargetCollectionKind
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(457)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Add takes a _SliceDimension that already exists.
        /// </summary>
        [DispId(755)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Add([In][MarshalAs(UnmanagedType.Interface)] _SliceDimension Item);

        /// <summary>
        /// The Remove variants differ only in key type: a VARIANT identity, a string Id or an int
        /// index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(757)]
        void Remove([In][MarshalAs(UnmanagedType.Struct)] object identity);

        [DispId(758)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveById([In][MarshalAs(UnmanagedType.BStr)] string Id);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(759)]
        void RemoveByIndex([In] int nIndex);

        [DispId(760)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Clear();

        /// <summary>
        /// AddByName takes a dimension name instead of an item and returns the resulting
        /// _SliceDimension. Its DispId 1155 differs from NewItem's 2255 on the group collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1155)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _SliceDimension AddByName([In][MarshalAs(UnmanagedType.BStr)] string Name);
    }
}
