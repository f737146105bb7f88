/*
 * Dispatch-only COM event interface whose OnAdd and OnDelete each deliver a whole
 * DimensionAccessRightGroupsArray rather than a single entry; as with other IDispatch-only sinks,
 * DispIds 0xff and 0x100, not declaration order, bind the handlers.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("E28F183D-DC2F-4995-8EC9-FA1B6D6FAF48"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DimensionAccessRightGroupsEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xff)]
        void OnAdd([In, MarshalAs(UnmanagedType.Interface)] DimensionAccessRightGroupsArray added);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x100)]                                                              
        void OnDelete([In, MarshalAs(UnmanagedType.Interface)] DimensionAccessRightGroupsArray deleted);
    }
}
