/*
 * Wraps a COM server's list of _Member objects for .NET code. It offers lookup by position,
 * search, a count and foreach iteration, but no member that alters the list. The runtime builds
 * each call from the attributes, so member order and dispatch IDs must match the server's
 * interface.
 */
namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport, Guid("F262B206-CF55-473B-BC58-6C8BF506F7D1"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface MembersArray : IEnumerable
    {
        [DispId(0)]
        _Member this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x290)]
        int IndexOf([In, MarshalAs(UnmanagedType.Interface)] _Member Item);
        /// <summary>
        /// 660 is decimal for 0x294, the same dispatch ID that Contains carries in the other
        /// collection interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(660)]
        bool Contains([In, MarshalAs(UnmanagedType.Interface)] _Member t);
        [DispId(0x295)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x295)] get; }
        [TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
