/*
 * Lets .NET code inspect and steer a server over COM. It hands out collections of operations,
 * thread infos and sessions, holds a few read-write switches, and issues commands that act on one
 * session or on all of them. Per-session commands take a UserSession as a COM interface pointer,
 * and most commands return a boolean from the server. Runtime interop supplies every body, so
 * declaration order fixes the vtable layout.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport, Guid("D16026E6-F11F-4E60-9E09-FFA2389646CF"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface Monitor
    {
        /// <summary>
        /// Dispatch IDs here run from 0x8cf to 0x8de, with 0x8d3 unused. They only have to be
        /// unique within one interface, so Operation can reuse 0x8cf onward.
        /// </summary>
        [DispId(0x8cf)]
        _Server Server { [DispId(0x8cf), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x8d0)]
        OperationsArray PendingOperations { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8d0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x8d1)]
        OperationsArray RunningOperations { [DispId(0x8d1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x8d2)]
        UserThreadInfosArray UserThreadInfos { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8d2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Get and set share one dispatch ID, and the value crosses COM as the MessageSeverity
        /// integer, from 0 for Info to 3 for Fatal.
        /// </summary>
        [DispId(0x8d4)]
        MessageSeverity MessageSeverity { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8d4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8d4)] [param: In] set; }
        [DispId(0x8d5)]
        bool DesperateMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8d5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8d5)] [param: In] set; }
        [DispId(0x8d6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Refresh();
        [DispId(0x8d7)]
        UserSessionsArray UserSessions { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8d7)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x8d8)]
        bool BlockUsers { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8d8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8d8)] [param: In] set; }
        [DispId(0x8d9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool DisconnectUserSession([MarshalAs(UnmanagedType.Interface), In] UserSession UserSession);
        [DispId(0x8da), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool DisconnectAllSessions([In] int delayBeforeDisconnect);
        [DispId(0x8db), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CancelSessionCalculation([MarshalAs(UnmanagedType.Interface), In] UserSession UserSession);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8dc)]
        bool CancelAllCalculations();
        /// <summary>
        /// Unlike BroadcastMessage this returns no result, so a failing HRESULT from the server can
        /// surface only as an exception. Both message strings are marshaled as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8dd)]
        void SendClientMessage([MarshalAs(UnmanagedType.Interface), In] UserSession UserSession, [MarshalAs(UnmanagedType.BStr)] string message);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8de)]
        bool BroadcastMessage([MarshalAs(UnmanagedType.BStr)] string message);
    }
}
