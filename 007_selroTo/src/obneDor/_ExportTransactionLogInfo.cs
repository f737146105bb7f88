/*
 * Holds the settings of a COM export object, extending BaseExportParams. It has an output file
 * path, a cancellation VARIANT, integer StartTime and EndTime values, and read-only string
 * collections named Cubes and Users. Every property goes straight to the COM object by its DispId.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [TypeLibType(((short)(4288)))]
    [Guid("53613E19-0B91-440F-8E17-74D613DDAC2A")]
    public interface _ExportTransactionLogInfo : BaseExportParams
    {
        
        [DispId(2255)]
        string OutputFile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2255)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2255)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(2256)]
        object CancelationObject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2256)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2256)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// StartTime and EndTime are plain 32-bit integers with no marshaling attribute. Their unit
        /// and encoding are whatever the COM object defines.
        /// </summary>
        [DispId(2275)]
        int StartTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2275)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2275)]
            [param: In()]
            set;
        }
        
        [DispId(2276)]
        int EndTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2276)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2276)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Cubes and Users are _StringCollection objects with getters only, so callers cannot swap
        /// in another collection and must change its contents through the collection's own members.
        /// </summary>
        [DispId(2277)]
        _StringCollection Cubes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2277)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(2278)]
        _StringCollection Users
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2278)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
