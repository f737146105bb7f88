namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// COM view of the open databases that Factory.Databases hands out; Open, Create and Load
    /// return the database already open under the same id.
    /// </summary>
    [ComImport()]
    [Guid("9E3CAE81-F4F6-44E4-A3FC-9C73374C1737")]
    [TypeLibType(((short)(4288)))]
    public interface _Databases : IEnumerable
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
        _Database get_Item([In()] [MarshalAs(UnmanagedType.Struct)] object identity);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(556)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Database get_ItemById([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(557)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Database get_ItemByIndex([In()] int Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(559)]
        bool TryGetValue([In()] [MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] out _Database t);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(560)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Database ItemEx([In()] [MarshalAs(UnmanagedType.BStr)] string Id, out int idx);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(561)]
        int IndexOf([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(562)]
        int IndexOfItem([In()] [MarshalAs(UnmanagedType.Interface)] _Database t);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(563)]
        bool Contains([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(564)]
        bool ContainsItem([In()] [MarshalAs(UnmanagedType.Interface)] _Database t);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2255)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Database Open([In()] Provider provider, [In()] [MarshalAs(UnmanagedType.BStr)] string strServer, [In()] [MarshalAs(UnmanagedType.BStr)] string strDB, [In()] [MarshalAs(UnmanagedType.BStr)] string strUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string strPassword);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2256)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Database Create([In()] Provider provider, [In()] [MarshalAs(UnmanagedType.BStr)] string strServer, [In()] [MarshalAs(UnmanagedType.BStr)] string strDB, [In()] [MarshalAs(UnmanagedType.BStr)] string strFile, [In()] [MarshalAs(UnmanagedType.BStr)] string strUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string strPassword);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2257)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Database Load([In()] Provider provider, [In()] [MarshalAs(UnmanagedType.BStr)] string strServer, [In()] [MarshalAs(UnmanagedType.BStr)] string strFile, [In()] [MarshalAs(UnmanagedType.BStr)] string strUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string strPassword);
    }
}
