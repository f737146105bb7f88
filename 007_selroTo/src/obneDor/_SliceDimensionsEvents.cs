/*
 * Declares the IDispatch event interface for the slice dimension collection. The COM source raises
 * OnAdd and OnDelete with a SliceDimensionsArray of the affected dimensions, and a sink is called
 * by DispId, so 255 and 256 must match the source.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
    [Guid("D2D20862-AF32-40AE-A884-3B3F391401F0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    [TypeLibType(4096)]
    public interface _SliceDimensionsEvents
    {
        /// <summary>
        /// The array arrives as an interface pointer, so reading its elements makes further COM
        /// calls.
        /// </summary>
        [DispId(255)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnAdd(
              [In][MarshalAs(UnmanagedType.Interface)] SliceDimensionsArray added);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(256)]
        void OnDelete(
              [In][MarshalAs(UnmanagedType.Interface)] SliceDimensionsArray deleted);
    }

}
