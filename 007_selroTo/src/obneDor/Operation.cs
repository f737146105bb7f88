/*
 * Describes one server operation of the kind listed by Monitor, giving its thread id, operation
 * name and user name, with the strings returned as BSTRs.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport, Guid("35E72285-AF11-4886-9260-07D0798313BB"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface Operation
    {
        [DispId(0x8cf)]
        int ThreadId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8cf)] get; }
        [DispId(0x8d0)]
        string OperationName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8d0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x8d1)]
        string UserName { [DispId(0x8d1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Through an Operation reference, ToString calls the server at 0x8d2. It is a separate
        /// interface member and does not override Object.ToString.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8d2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ToString();
    }
}
