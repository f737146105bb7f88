/*
 * Read-only COM collection of Operation objects, the type that Monitor returns for both its
 * pending and its running lists. Callers can index, search, count or enumerate it, and runtime
 * interop forwards each call to the server's implementation.
 */
namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport, Guid("24EE2D81-5D5C-45DC-B223-CA1CC239DFE8"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface OperationsArray : IEnumerable
    {
        /// <summary>
        /// This is the default member at DispId 0, and each Operation it returns is a runtime
        /// wrapper around the server's object.
        /// </summary>
        [DispId(0)]
        Operation this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// IndexOf and Contains pass the Operation as a COM interface pointer, so the comparison
        /// happens on the server, not in managed code.
        /// </summary>
        [DispId(0x290), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int IndexOf([In, MarshalAs(UnmanagedType.Interface)] Operation Item);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(660)]
        bool Contains([In, MarshalAs(UnmanagedType.Interface)] Operation t);
        [DispId(0x295)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x295)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
