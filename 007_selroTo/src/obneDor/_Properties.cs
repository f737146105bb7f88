/*
 * Declares the managed view of a COM collection of _Property objects, so .NET code can count,
 * enumerate, look up, add, remove and create the properties a COM server holds. The interface is
 * ComImport and every member is InternalCall, so no managed code runs here; each call goes through
 * the runtime-callable wrapper to the COM object, with strings passed as BSTR and object keys as
 * VARIANT. Lookup comes in several forms: a VARIANT key through the default indexer, a string Id,
 * a position, and Try and Ex variants that report success or the found index.
 */
namespace obneDor {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    /// <summary>
    /// The Guid is the interface IID requested from the COM object when it is cast to this type, so
    /// changing it makes that cast fail.
    /// </summary>
    [ComImport]
    [TypeLibTypeAttribute(4288)]
    [GuidAttribute("4FFE674F-C925-3B01-B124-ED2984C5D5E8")]
    public interface _Properties : IEnumerable {
        /// <summary>
        /// Read from the COM object on every access; the managed side keeps no copy of the count.
        /// </summary>
        [DispId(558)]
        int Count {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(558)]
            get;
        }
        
        /// <summary>
        /// Dispatch ID -4 is the COM new-enum slot, and the custom marshaler wraps the server's
        /// IEnumVARIANT as an IEnumerator, so foreach yields elements typed as object that need a
        /// cast to _Property; new hides IEnumerable.GetEnumerator so this marshaled signature is
        /// the one bound.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(1)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Default member (dispatch ID 0) that passes any C# value to the server as a VARIANT key;
        /// get_ItemById and get_ItemByIndex are the forms with a fixed key type.
        /// </summary>
        [DispId(0)]
        _Property this[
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
        _Property get_ItemById([In] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        /// <summary>
        /// The valid index range and its starting value are set by the server and not checked on
        /// the managed side.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(557)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Property get_ItemByIndex([In] int Index);
        
        /// <summary>
        /// Reports whether the Id was found and hands the item back through t, so no separate
        /// Contains call is needed first.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(559)]
        bool TryGetValue([In] [MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] out _Property t);
        
        /// <summary>
        /// Returns the item and writes its position to idx in the same call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(560)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Property ItemEx([In] [MarshalAs(UnmanagedType.BStr)] string Id, out int idx);
        
        /// <summary>
        /// IndexOf locates an item by Id string and IndexOfItem by interface reference; Contains
        /// and ContainsItem answer the same two questions as a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(561)]
        int IndexOf([In] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(562)]
        int IndexOfItem([In] [MarshalAs(UnmanagedType.Interface)] _Property t);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(563)]
        bool Contains([In] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(564)]
        bool ContainsItem([In] [MarshalAs(UnmanagedType.Interface)] _Property t);
        
        /// <summary>
        /// Both kind strings are read-only values supplied by the server.
        /// </summary>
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
        /// Add inserts a _Property the caller already holds, while NewItem builds one from a
        /// _Member and a value string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(755)]
        void Add([In] [MarshalAs(UnmanagedType.Interface)] _Property Item);
        
        /// <summary>
        /// Takes the same VARIANT key form as the indexer; RemoveById and RemoveByIndex fix the key
        /// to a BSTR Id or an int position.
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
        /// Returns a _Property object, whereas _PropertyGroup.MemberToProperty returns a string, so
        /// the two same-named methods are not interchangeable.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2255)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Property MemberToProperty([In] [MarshalAs(UnmanagedType.BStr)] string strMemberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2256)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Property NewItem([In] [MarshalAs(UnmanagedType.Interface)] _Member Member, [In] [MarshalAs(UnmanagedType.BStr)] string Value);
    }
}
