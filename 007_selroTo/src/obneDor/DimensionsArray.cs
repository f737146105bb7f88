/*
 * Declares a read-only COM array of _Dimension objects with the same shape as the other array
 * interfaces here: a positional indexer, IndexOf, Contains, Count and an enumerator. Nothing is
 * stored in managed code, and each member call goes to the unmanaged object.
 */
namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, TypeLibType((short) 0x10c0), Guid("82A40102-1372-4C14-87CB-3D594B492F81")]
    public interface DimensionsArray : IEnumerable
    {
        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers reach it with plain index
        /// syntax.
        /// </summary>
        [DispId(0)]
        _Dimension this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x290)]
        int IndexOf([In, MarshalAs(UnmanagedType.Interface)] _Dimension Item);
        [DispId(660), MethodImpl(MethodImplOptions.InternalCall)]
        bool Contains([In, MarshalAs(UnmanagedType.Interface)] _Dimension t);

        [DispId(0x295)]
        int Count { [DispId(0x295), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId -4 is the standard new-enum id, and the custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator so foreach works. Current is typed object and must be
        /// cast to _Dimension.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short) 1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
