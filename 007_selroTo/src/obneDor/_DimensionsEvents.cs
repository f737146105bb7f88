/*
 * Declares a dispatch-only callback interface with two notifications, OnAdd and OnDelete, each
 * passing one DimensionsArray. An implementer is reached only through IDispatch, by DispId 255 or
 * 256.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [TypeLibType(((short)(4096)))]
    [Guid("49858D6B-77D8-4BFF-9590-D56B47A74A22")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DimensionsEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(255)]
        void OnAdd([In()] [MarshalAs(UnmanagedType.Interface)] DimensionsArray added);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(256)]
        void OnDelete([In()] [MarshalAs(UnmanagedType.Interface)] DimensionsArray deleted);
    }
}
