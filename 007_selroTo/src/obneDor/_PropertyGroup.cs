/*
 * Exposes a COM property-group object as getters plus one lookup: the identity fields it shares
 * with _Meta, the _Properties collection it holds, a _Dimension link and a member-to-property
 * mapping. Individual properties are reached by reading Properties and then using that
 * collection's lookups and edits.
 */
namespace obneDor {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport]
    [GuidAttribute("8C6527F1-9F72-3F99-88B1-5FD4CF6654A4")]
    [TypeLibTypeAttribute(4288)]
    public interface _PropertyGroup : _Meta {
        
        /// <summary>
        /// As in _Property, the _Meta members are redeclared with new and the same dispatch IDs so
        /// they belong to this interface's own layout.
        /// </summary>
        [DispId(255)]
        new string Id {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(255)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(256)]
        new string Name {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(256)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(258)]
        new MetaType MetaType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(258)]
            get;
        }
        
        [DispId(259)]
        new System.DateTime LastUpdated {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(259)]
            get;
        }
        
        /// <summary>
        /// Each read calls the COM getter; whether the same collection object comes back each time
        /// is decided by the server.
        /// </summary>
        [DispId(2255)]
        _Properties Properties {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2255)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Takes a member Id as BSTR and hands back a BSTR, not a property object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2256)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string MemberToProperty([In] [MarshalAs(UnmanagedType.BStr)] string strMemberId);
        
        /// <summary>
        /// Links the group to a _Dimension object supplied by the server.
        /// </summary>
        [DispId(2257)]
        _Dimension Dimension {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2257)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

    }
}
