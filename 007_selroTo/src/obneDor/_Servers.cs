namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// COM view of the known servers that Factory.Servers hands out; a server is added by id or
    /// by provider and host.
    /// </summary>
    [ComImport()]
    [Guid("80B707C1-7CB7-40A6-9957-D6AAFF74DDEC")]
    [TypeLibType(((short)(4288)))]
    public interface _Servers : IEnumerable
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
        _Server get_Item([In()] [MarshalAs(UnmanagedType.Struct)] object identity);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(556)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Server get_ItemById([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(557)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Server get_ItemByIndex([In()] int Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(559)]
        bool TryGetValue([In()] [MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] out _Server t);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(560)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Server ItemEx([In()] [MarshalAs(UnmanagedType.BStr)] string Id, out int idx);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(561)]
        int IndexOf([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(562)]
        int IndexOfItem([In()] [MarshalAs(UnmanagedType.Interface)] _Server t);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(563)]
        bool Contains([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(564)]
        bool ContainsItem([In()] [MarshalAs(UnmanagedType.Interface)] _Server t);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(755)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] _Server Item);
        
        /// <summary>
        /// The variant holds an Id string or an index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(757)]
        void Remove([In()] [MarshalAs(UnmanagedType.Struct)] object identity);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(758)]
        void RemoveById([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(759)]
        void RemoveByIndex([In()] int nIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2255)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Server AddNewServerById([In()] [MarshalAs(UnmanagedType.BStr)] string serverId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2256)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Server AddNewServer([In()] Provider provider, [In()] [MarshalAs(UnmanagedType.BStr)] string fullHost);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2257)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDatabase([In()] Provider provider, [In()] [MarshalAs(UnmanagedType.BStr)] string fullHost, [In()] [MarshalAs(UnmanagedType.BStr)] string pathToDB, [In()] [MarshalAs(UnmanagedType.BStr)] string strUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string strPassword);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2258)]
        void CreateDatabase([In()] Provider provider, [In()] [MarshalAs(UnmanagedType.BStr)] string fullHost, [In()] [MarshalAs(UnmanagedType.BStr)] string strDatabaseName, [In()] [MarshalAs(UnmanagedType.BStr)] string strPathToDB, [In()] [MarshalAs(UnmanagedType.BStr)] string strUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string strPassword);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2259)]
        void UnloadDatabase([In()] Provider provider, [In()] [MarshalAs(UnmanagedType.BStr)] string fullHost, [In()] [MarshalAs(UnmanagedType.BStr)] string strDatabaseName, [In()] [MarshalAs(UnmanagedType.BStr)] string strUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string strPassword);
    }
}
