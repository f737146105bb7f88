/*
 * Declares a read-only COM collection of DimensionReference objects, each of which pairs a
 * dimension with its member references. Besides the positional indexer, search, count and
 * enumerator shared with the other collections, it offers lookup by a string id.
 */
namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, TypeLibType((short) 0x10c0), Guid("30ACAFCF-771E-4BDE-9595-C6931DA538AD")]
    public interface DimensionsReferences : IEnumerable
    {
        /// <summary>
        /// The indexer works by position only; use get_ItemById to look an item up by id.
        /// </summary>
        [DispId(0)]
        DimensionReference this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x290), MethodImpl(MethodImplOptions.InternalCall)]
        int IndexOf([In, MarshalAs(UnmanagedType.Interface)] DimensionReference Item);
        [DispId(660), MethodImpl(MethodImplOptions.InternalCall)]
        bool Contains([In, MarshalAs(UnmanagedType.Interface)] DimensionReference t);

        [DispId(0x295)]
        int Count { [DispId(0x295), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4), TypeLibFunc((short) 1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();

        /// <summary>
        /// SpecialName with the get_ prefix marks this as a parameterized property accessor on the
        /// COM side, but in C# it is called as an ordinary method. Id crosses as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x22c)]
        DimensionReference get_ItemById([In, MarshalAs(UnmanagedType.BStr)] string Id);
    }
}
