/*
 * Exposes a single COM property object as getters only: the identity fields it shares with _Meta,
 * plus a _Member, a string value and a _PropertyGroup. Every getter calls into the COM object, and
 * the interface declares no setters.
 */
namespace obneDor {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Declaration order sets the COM slot order, so reordering or removing members shifts every
    /// later slot and breaks calls.
    /// </summary>
    [ComImport]
    [GuidAttribute("A26FFD69-927C-39A3-9341-A8525D848B13")]
    [TypeLibTypeAttribute(4288)]
    public interface _Property : _Meta {
        
        /// <summary>
        /// Id, Name, MetaType and LastUpdated are redeclared with new so they sit in this
        /// interface's own COM layout, which the runtime builds only from members declared here.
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
        
        /// <summary>
        /// The DateTime comes back through the default COM date marshaling.
        /// </summary>
        [DispId(259)]
        new System.DateTime LastUpdated {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(259)]
            get;
        }
        
        /// <summary>
        /// The same _Member type that _Properties.NewItem takes as input.
        /// </summary>
        [DispId(2255)]
        _Member Member {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2255)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(2256)]
        string Value {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2256)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(2257)]
        _PropertyGroup Group {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2257)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

    }
}
