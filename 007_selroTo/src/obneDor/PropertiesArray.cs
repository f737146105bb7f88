/*
 * Surfaces a COM server's collection of _Property objects to .NET with positional reads, search, a
 * count and enumeration, and no way to add or remove entries. The ComImport attributes make the
 * runtime route each call to the server. The Guid, dispatch IDs and member order must therefore
 * stay in step with the server's interface.
 */
namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("1B07C175-083E-42F8-A7B4-5E2604112C56")]
    public interface PropertiesArray : IEnumerable
    {
        [DispId(0)]
        _Property this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x290)]
        int IndexOf([In, MarshalAs(UnmanagedType.Interface)] _Property Item);
        [DispId(660), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Contains([In, MarshalAs(UnmanagedType.Interface)] _Property t);
        /// <summary>
        /// Count is a read-only property at DispId 0x295, the same ID it has in every collection
        /// interface here.
        /// </summary>
        [DispId(0x295)]
        int Count { [DispId(0x295), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
