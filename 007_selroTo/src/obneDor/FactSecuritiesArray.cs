/*
 * Binds .NET callers to a collection of _FactSecurity objects held by a COM server. The interface
 * has no managed body, so the runtime's COM interop forwards each call. Callers can read items by
 * position, search them, count them or iterate them with foreach, and no member here changes the
 * collection.
 */
namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("A9EBFB82-F3F5-4F58-9B40-56FC51D2522C")]
    public interface FactSecuritiesArray : IEnumerable
    {
        /// <summary>
        /// DispId 0 makes this indexer the default member, so late-bound callers reach it without
        /// naming it.
        /// </summary>
        [DispId(0)]
        _FactSecurity this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x290)]
        int IndexOf([In, MarshalAs(UnmanagedType.Interface)] _FactSecurity Item);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x294)]
        bool Contains([In, MarshalAs(UnmanagedType.Interface)] _FactSecurity t);
        [DispId(0x295)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x295)] get; }
        /// <summary>
        /// DispId -4 is the standard enumerator slot, and the custom marshaler wraps the server's
        /// enumerator so that foreach sees an ordinary IEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
