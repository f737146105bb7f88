/*
 * Declares a writable COM collection of _Dimension objects. Besides the read members it shares
 * with DimensionsArray, it lets callers replace an item by index, add an item, remove one by index
 * or by item, and clear the collection. Every change is made by the unmanaged object, because each
 * member is forwarded there.
 */
namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, TypeLibType((short) 0x10c0), Guid("B3D889B7-4090-48F6-9666-2C2CC6CA5BE8")]
    public interface DimensionsCollection : IEnumerable
    {
        /// <summary>
        /// Unlike the array interfaces, this indexer also has a setter under the same DispId 0,
        /// which assigns the item at that position.
        /// </summary>
        [DispId(0)]
        _Dimension this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(0x290), MethodImpl(MethodImplOptions.InternalCall)]
        int IndexOf([In, MarshalAs(UnmanagedType.Interface)] _Dimension Item);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(660)]
        bool Contains([In, MarshalAs(UnmanagedType.Interface)] _Dimension t);

        [DispId(0x295)]
        int Count { [DispId(0x295), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(-4), TypeLibFunc((short) 1), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        /// <summary>
        /// The mutating members use ids 0x291 to 0x293 and 0x296, which fill the gaps between
        /// IndexOf (0x290), Contains (0x294) and Count (0x295) in the read-only collections.
        /// </summary>
        [DispId(0x291), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAt([In] int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x292)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] _Dimension Item);
        [DispId(0x293), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        /// <summary>
        /// Unlike RemoveAt, this returns a bool, and the value comes from the unmanaged
        /// implementation.
        /// </summary>
        [DispId(0x296), MethodImpl(MethodImplOptions.InternalCall)]
        bool Remove([In, MarshalAs(UnmanagedType.Interface)] _Dimension Item);
    }
}
