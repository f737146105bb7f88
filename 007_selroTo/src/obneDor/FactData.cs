/*
 * Declares a COM object that holds one fact's value together with independent boolean flags such
 * as Editable, Formula, Aggregate and AccessDenied. Unlike the read-only records here, every
 * property has a setter, so callers can change both the value and its flags. Each get or set goes
 * straight to the unmanaged object, and nothing is kept in managed code.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("5EA1ECAB-C626-467D-B02A-49964D08ABDB"), TypeLibType((short) 0x10c0)]
    public interface FactData
    {
        /// <summary>
        /// The getter and setter share DispId 0x8cf, as each property's pair does here. The value
        /// crosses in both directions as a COM interface pointer.
        /// </summary>
        [DispId(0x8cf)]
        _FactValue FactValue { [DispId(0x8cf), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8cf)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        /// <summary>
        /// Editable is writable here, whereas DrillThroughRecord.Editable is read-only.
        /// </summary>
        [DispId(0x8d0)]
        bool Editable { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d0)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d0)] [param: In] set; }

        [DispId(0x8d1)]
        bool Vola { [DispId(0x8d1), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d1)] [param: In] set; }

        [DispId(0x8d2)]
        bool Formula { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d2)] [param: In] set; }

        [DispId(0x8d3)]
        bool Aggregate { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d3)] [param: In] set; }

        [DispId(0x8d4)]
        bool RelationalReadOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d4)] [param: In] set; }

        [DispId(0x8d5)]
        bool RelationalPartial { [DispId(0x8d5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x8d5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// The flags sit at consecutive ids from 0x8d0 to 0x8d6, and this interface keeps no rule
        /// between them, for example between AccessDenied and Editable.
        /// </summary>
        [DispId(0x8d6)]
        bool AccessDenied { [DispId(0x8d6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x8d6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
