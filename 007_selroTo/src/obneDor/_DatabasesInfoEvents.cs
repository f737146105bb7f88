/*
 * Dispatch-only COM event interface reporting one _DatabaseInfo at a time as added or deleted;
 * since calls arrive through IDispatch, the DispIds 0xff and 0x100, not declaration order, bind
 * each handler.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("4CCAF892-242C-421A-9FEC-59687D92F511"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DatabasesInfoEvents
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xff)]
        void OnAdd([In, MarshalAs(UnmanagedType.Interface)] _DatabaseInfo added);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x100)]
        void OnDelete([In, MarshalAs(UnmanagedType.Interface)] _DatabaseInfo deleted);
    }
}
