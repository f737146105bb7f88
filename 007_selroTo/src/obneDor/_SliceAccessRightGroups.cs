/*
 * Declares a COM-imported collection of _SliceAccessRightGroup items. Every member carries
 * InternalCall/Runtime, so the runtime forwards each call to the COM object under the DispId
 * given, passing strings as BSTR and identity keys as VARIANT. Items can be reached by a VARIANT
 * key, by Id string or by int index. The lookups return the item, its position or a found flag.
 * Foreach goes through GetEnumerator. Add, the Remove family, Clear and NewItem change the
 * collection.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
    /// <summary>
    /// The Guid must equal the interface IID in the type library. TypeLibType 4288 is the dual,
    /// nonextensible and dispatchable flags, so callers may bind through the vtable or through
    /// IDispatch by the DispIds below.
    /// </summary>
    [Guid("A4AEAFA3-18B9-4518-A029-621C1D010E13")]
    [TypeLibType(4288)]
    [ComImport]
    public interface _SliceAccessRightGroups : IEnumerable
    {
        [DispId(558)]
        int Count { [DispId(558), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        /// <summary>
        /// DispId -4 is the standard new-enum ID. The custom marshaler wraps the returned
        /// IEnumVARIANT as a managed IEnumerator, and new hides IEnumerable.GetEnumerator so that
        /// foreach binds here. TypeLibFunc 1 marks the function restricted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-4)]
        [TypeLibFunc(1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// This is the default member (DispId 0). The identity is marshaled as a VARIANT, so the
        /// caller picks the key's type and the COM object interprets it.
        /// </summary>
        [DispId(0)]
        _SliceAccessRightGroup this[ [In][MarshalAs(UnmanagedType.Struct)] object identity]
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// It is declared as a SpecialName method because C# cannot declare a named parameterized
        /// property such as ItemById.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(556)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [SpecialName]
        _SliceAccessRightGroup get_ItemById([In][MarshalAs(UnmanagedType.BStr)] string Id);

        [DispId(557)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        _SliceAccessRightGroup get_ItemByIndex([In] int Index);

        /// <summary>
        /// Returns whether Id was found and puts the item in t. Use it where a missing Id is an
        /// expected case.
        /// </summary>
        [DispId(559)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool TryGetValue([In][MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] out _SliceAccessRightGroup t);

        /// <summary>
        /// Returns the item for Id and its position in idx in one call, with no separate IndexOf
        /// round trip.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(560)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _SliceAccessRightGroup ItemEx([In][MarshalAs(UnmanagedType.BStr)] string Id, out int idx);

        [DispId(561)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int IndexOf([In][MarshalAs(UnmanagedType.BStr)] string Id);

        /// <summary>
        /// IndexOfItem and ContainsItem take the item interface rather than its Id. The COM object
        /// does the comparison.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(562)]
        int IndexOfItem([In][MarshalAs(UnmanagedType.Interface)] _SliceAccessRightGroup t);

        [DispId(563)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool Contains([In][MarshalAs(UnmanagedType.BStr)] string Id);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(564)]
        bool ContainsItem([In][MarshalAs(UnmanagedType.Interface)] _SliceAccessRightGroup t);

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
            [DispId(457)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Add takes an existing item, while NewItem builds one from a group name and returns it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(755)]
        void Add([In][MarshalAs(UnmanagedType.Interface)] _SliceAccessRightGroup Item);

        /// <summary>
        /// Remove takes the same VARIANT key as the indexer. RemoveById and RemoveByIndex take an
        /// explicit string or int key instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(757)]
        void Remove([In][MarshalAs(UnmanagedType.Struct)] object identity);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(758)]
        void RemoveById([In][MarshalAs(UnmanagedType.BStr)] string Id);

        [DispId(759)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveByIndex([In] int nIndex);

        [DispId(760)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Clear();

        /// <summary>
        /// DispId 2255 is also used by Description on _SliceDimension. That is allowed because
        /// DispIds are scoped to each interface.
        /// </summary>
        [DispId(2255)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _SliceAccessRightGroup NewItem([In][MarshalAs(UnmanagedType.BStr)] string groupName);
    }
}
