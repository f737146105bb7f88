/*
 * Presents a COM server's collection of _Meta objects to .NET as a read-only sequence. Callers can
 * index it, search it, count it or loop over it. Each of those calls is carried out by the server
 * through runtime interop, not by managed code.
 */
namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("23A46245-E169-4633-8F4B-DC1D46E40219")]
    public interface MetaArray : IEnumerable
    {
        [DispId(0)]
        _Meta this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x290)]
        int IndexOf([In, MarshalAs(UnmanagedType.Interface)] _Meta Item);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(660)]
        bool Contains([MarshalAs(UnmanagedType.Interface), In] _Meta t);
        [DispId(0x295)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x295)] get; }
        /// <summary>
        /// FRestricted hides this enumerator from scripting callers, who still iterate through
        /// DispId -4. The marshaler turns the returned COM enumerator into an IEnumerator.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
