/*
 * Read-only COM collection of _PropertyGroup objects. .NET code can index it, look an item up,
 * count it and iterate it. The runtime carries every call to the server and returns items as
 * wrapped interface pointers.
 */
namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// FDual lets callers bind through the vtable or through IDispatch, and FNonExtensible tells
    /// late-bound callers that no members are added at run time.
    /// </summary>
    [ComImport, Guid("A0625506-C56B-4291-96D9-F252115B1816"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface PropertyGroupsArray : IEnumerable
    {
        [DispId(0)]
        _PropertyGroup this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x290)]
        int IndexOf([In, MarshalAs(UnmanagedType.Interface)] _PropertyGroup Item);
        [DispId(660), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Contains([MarshalAs(UnmanagedType.Interface), In] _PropertyGroup t);
        [DispId(0x295)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x295)] get; }
        /// <summary>
        /// The custom marshaler adapts the server's enumerator so that foreach over this interface
        /// works.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
