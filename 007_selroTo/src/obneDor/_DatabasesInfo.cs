namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// COM view of the databases a server holds, loaded or not; Load, Create and Unload act on
    /// the server.
    /// </summary>
    [ComImport()]
    [Guid("9C16F037-DDC7-4D47-9140-38EB6144C545")]
    [TypeLibType(((short)(4288)))]
    public interface _DatabasesInfo : IEnumerable
    {
        
        [DispId(558)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(558)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(0x0001)))]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Custo" +
            "mMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        
        /// <summary>
        /// Default member; the variant holds an Id string or an index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _DatabaseInfo get_Item([In()] [MarshalAs(UnmanagedType.Struct)] object identity);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(556)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _DatabaseInfo get_ItemById([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(557)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _DatabaseInfo get_ItemByIndex([In()] int Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(559)]
        bool TryGetValue([In()] [MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] out _DatabaseInfo t);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(560)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _DatabaseInfo ItemEx([In()] [MarshalAs(UnmanagedType.BStr)] string Id, out int idx);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(561)]
        int IndexOf([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(562)]
        int IndexOfItem([In()] [MarshalAs(UnmanagedType.Interface)] _DatabaseInfo t);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(563)]
        bool Contains([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(564)]
        bool ContainsItem([In()] [MarshalAs(UnmanagedType.Interface)] _DatabaseInfo t);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2255)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Load([In()] [MarshalAs(UnmanagedType.BStr)] string pathToDB, [In()] [MarshalAs(UnmanagedType.BStr)] string strUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string strPassword);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2256)]
        void Create([In()] [MarshalAs(UnmanagedType.BStr)] string strDatabaseName, [In()] [MarshalAs(UnmanagedType.BStr)] string strPathToDB, [In()] [MarshalAs(UnmanagedType.BStr)] string strUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string strPassword);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2257)]
        void Unload([In()] [MarshalAs(UnmanagedType.BStr)] string id);
        
        /// <summary>
        /// Unload by name, under its own name because COM has no overloads.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2258)]
        void Unload2([In()] [MarshalAs(UnmanagedType.BStr)] string strDatabaseName, [In()] [MarshalAs(UnmanagedType.BStr)] string strUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string strPassword);
    }
}
