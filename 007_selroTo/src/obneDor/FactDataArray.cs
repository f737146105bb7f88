/*
 * Declares a read-only COM list of FactData items with the indexer, IndexOf, Contains, Count and
 * enumerator shared by the other array interfaces. The list cannot be added to or removed from
 * through this interface, although each FactData it returns still has writable properties.
 */
namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, TypeLibType((short) 0x10c0), Guid("12951142-0DCB-4A0C-A2F5-E6675828839E")]
    public interface FactDataArray : IEnumerable
    {
        /// <summary>
        /// Writes made through a returned item's setters go to that item's unmanaged object, not
        /// through this list.
        /// </summary>
        [DispId(0)]
        FactData this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x290), MethodImpl(MethodImplOptions.InternalCall)]
        int IndexOf([In, MarshalAs(UnmanagedType.Interface)] FactData Item);
        [DispId(660), MethodImpl(MethodImplOptions.InternalCall)]
        bool Contains([In, MarshalAs(UnmanagedType.Interface)] FactData t);

        [DispId(0x295)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x295)] get; }

        [DispId(-4), TypeLibFunc((short) 1), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
