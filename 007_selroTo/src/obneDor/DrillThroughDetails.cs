/*
 * Declares a read-only COM list of DrillThroughDetail entries, which DrillThroughRecord.Details
 * returns. Callers can index, search, count or enumerate it, and every call is forwarded to the
 * unmanaged object. It offers no member to add or remove entries.
 */
namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("8A82730B-349D-4956-9ADD-FB9AB95D441A"), TypeLibType((short) 0x10c0)]
    public interface DrillThroughDetails : IEnumerable
    {
        /// <summary>
        /// Index is a position passed by value, and the unmanaged side decides what happens outside
        /// 0..Count-1.
        /// </summary>
        [DispId(0)]
        DrillThroughDetail this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x290)]
        int IndexOf([In, MarshalAs(UnmanagedType.Interface)] DrillThroughDetail Item);
        [DispId(660), MethodImpl(MethodImplOptions.InternalCall)]
        bool Contains([In, MarshalAs(UnmanagedType.Interface)] DrillThroughDetail t);

        [DispId(0x295)]
        int Count { [DispId(0x295), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short) 1), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
