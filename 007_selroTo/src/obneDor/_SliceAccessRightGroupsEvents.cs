/*
 * Declares the IDispatch event interface for the access-right group collection. The COM source
 * calls OnAdd and OnDelete with a SliceAccessRightGroupsArray of the affected items, and a sink
 * implementing it receives them by DispId, so 255 and 256 must match the source.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
    [Guid("9E3C61AF-5FD4-470B-9CE7-678C59857E85")]
    [TypeLibType(4096)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface _SliceAccessRightGroupsEvents
    {
        [DispId(255)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnAdd([In][MarshalAs(UnmanagedType.Interface)] SliceAccessRightGroupsArray added);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(256)]
        void OnDelete([In][MarshalAs(UnmanagedType.Interface)] SliceAccessRightGroupsArray deleted);
    }
}
