/*
 * Declares the managed view of a COM collection of _PropertyGroup objects, shaped like
 * _Properties: counting, enumeration, indexed and Id lookup, membership tests, adding and removal,
 * with matching dispatch IDs for those shared members. It differs in NewItem, which builds a group
 * from a name string alone. Every member is an InternalCall on a ComImport interface, so each call
 * passes through the runtime-callable wrapper to the COM object.
 */
namespace obneDor {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    /// <summary>
    /// The Guid is the IID used when a COM object is cast to this interface; a wrong value makes
    /// that cast throw InvalidCastException.
    /// </summary>
    [ComImport]
    [TypeLibTypeAttribute(4288)]
    [GuidAttribute("25D5AE0E-577C-3F91-A053-C9696565EE84")]
    public interface _PropertyGroups : IEnumerable {
        [DispId(558)]
        int Count {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(558)]
            get;
        }
        
        /// <summary>
        /// The marshaler turns the server's enumerator into an IEnumerator whose elements arrive as
        /// object and need a cast to _PropertyGroup.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFuncAttribute(1)]
        [return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Default member keyed by a VARIANT, so any C# value can be passed; get_ItemById and
        /// get_ItemByIndex are the typed forms.
        /// </summary>
        [DispId(0)]
        _PropertyGroup  this[
        [In] [MarshalAs(UnmanagedType.Struct)] object identity] {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(556)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _PropertyGroup get_ItemById([In] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(557)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _PropertyGroup get_ItemByIndex([In] int Index);
        
        /// <summary>
        /// TryGetValue writes the group to t and returns whether it was found, while ItemEx returns
        /// the group and writes its position to idx.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(559)]
        bool TryGetValue([In] [MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] out _PropertyGroup t);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(560)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _PropertyGroup ItemEx([In] [MarshalAs(UnmanagedType.BStr)] string Id, out int idx);
        
        /// <summary>
        /// IndexOf and IndexOfItem find a position from an Id string or a group reference; Contains
        /// and ContainsItem give the same answers as a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(561)]
        int IndexOf([In] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(562)]
        int IndexOfItem([In] [MarshalAs(UnmanagedType.Interface)] _PropertyGroup t);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(563)]
        bool Contains([In] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(564)]
        bool ContainsItem([In] [MarshalAs(UnmanagedType.Interface)] _PropertyGroup t);
        
        [DispId(456)]
        string ContainingElementKind {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(456)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(457)]
        string TargetCollectionKind {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(457)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Add inserts a group the caller already holds, while NewItem creates one from a name.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(755)]
        void Add([In] [MarshalAs(UnmanagedType.Interface)] _PropertyGroup Item);
        
        /// <summary>
        /// The three remove forms match the three lookup forms: VARIANT key, BSTR Id and int
        /// position.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(757)]
        void Remove([In] [MarshalAs(UnmanagedType.Struct)] object identity);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(758)]
        void RemoveById([In] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(759)]
        void RemoveByIndex([In] int nIndex);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(760)]
        void Clear();
        
        /// <summary>
        /// Needs only a name, unlike _Properties.NewItem, and is the one shared member whose
        /// dispatch ID differs from the property collection's.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(756)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _PropertyGroup NewItem([In] [MarshalAs(UnmanagedType.BStr)] string Name);
    }
}
