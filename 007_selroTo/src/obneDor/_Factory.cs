namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Default interface of the COM class Factory: the entry point for COM clients, with the
    /// database and server collections and the ids that name them.
    /// </summary>
    [ComImport()]
    [Guid("3703776B-755F-4CF6-97DB-A00EAA1BC203")]
    [TypeLibType(((short)(4288)))]
    public interface _Factory
    {
        
        [DispId(2255)]
        _Databases Databases
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2255)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(2256)]
        _Servers Servers
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2256)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2257)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CreateDatabaseId([In()] Provider provider, [In()] [MarshalAs(UnmanagedType.BStr)] string fullHost, [In()] [MarshalAs(UnmanagedType.BStr)] string databaseName, [In()] [MarshalAs(UnmanagedType.BStr)] string userName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2258)]
        bool TryToParseDatabaseId([In()] [MarshalAs(UnmanagedType.BStr)] string id, out Provider provider, [MarshalAs(UnmanagedType.BStr)] out string fullHost, [MarshalAs(UnmanagedType.BStr)] out string databaseName, [MarshalAs(UnmanagedType.BStr)] out string userName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2259)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CreateServerId([In()] Provider provider, [In()] [MarshalAs(UnmanagedType.BStr)] string fullHost);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2260)]
        bool TryToParseServerId([In()] [MarshalAs(UnmanagedType.BStr)] string id, out Provider provider, [MarshalAs(UnmanagedType.BStr)] out string fullHost);
    }
}
