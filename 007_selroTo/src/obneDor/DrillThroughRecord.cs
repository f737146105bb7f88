/*
 * Declares one drill-through row as a COM object: its DrillThroughRecordType, a _FactValue, a
 * DrillThroughDetails list, the Coordinate it belongs to, and whether it can be edited. Every
 * property here is read-only and is fetched from the unmanaged object when read.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("6BE44219-64FF-413A-84C8-67175597AB11"), TypeLibType((short) 0x10c0)]
    public interface DrillThroughRecord
    {
        [DispId(0x8cf)]
        DrillThroughRecordType Type { [DispId(0x8cf), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Val is a _FactValue interface here, whereas DrillThroughDetail.Val is a string.
        /// </summary>
        [DispId(0x8d0)]
        _FactValue Val { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x8d1)]
        DrillThroughDetails Details { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x8d2)]
        Coordinate Point { [DispId(0x8d2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x8d3)]
        bool Editable { [DispId(0x8d3), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
