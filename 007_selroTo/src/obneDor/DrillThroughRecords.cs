/*
 * Declares a read-only COM list of DrillThroughRecord rows, each carrying its own type, value,
 * details and point. It has the same index, search, count and enumerate members and ids as the
 * other collection interfaces here, all forwarded to the unmanaged object.
 */
namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("AB9CDFF7-2C91-4DFB-9B68-A5C5805671BF"), TypeLibType((short) 0x10c0)]
    public interface DrillThroughRecords : IEnumerable
    {
        [DispId(0)]
        DrillThroughRecord this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x290), MethodImpl(MethodImplOptions.InternalCall)]
        int IndexOf([In, MarshalAs(UnmanagedType.Interface)] DrillThroughRecord Item);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(660)]
        bool Contains([In, MarshalAs(UnmanagedType.Interface)] DrillThroughRecord t);

        [DispId(0x295)]
        int Count { [DispId(0x295), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The marshaler turns the returned IEnumVARIANT into an IEnumerator so foreach works.
        /// Current is typed object and must be cast to DrillThroughRecord.
        /// </summary>
        [DispId(-4), TypeLibFunc((short) 1), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
