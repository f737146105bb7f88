/*
 * Gives .NET code a changeable list of _Member objects on a COM server. On top of the reads shared
 * with the read-only collections, it can replace, add and remove entries and clear the list. Every
 * call crosses into COM through the runtime, and vtable slots follow declaration order, so members
 * must not be reordered or inserted.
 */
namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport, Guid("19015584-EA09-45BB-A62F-5471A0EA168A"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface MembersReferences : IEnumerable
    {
        /// <summary>
        /// Unlike the read-only collections, this default indexer also has a setter, so assigning
        /// by position passes the _Member to the server as a COM interface pointer.
        /// </summary>
        [DispId(0)]
        _Member this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x290)]
        int IndexOf([MarshalAs(UnmanagedType.Interface), In] _Member Item);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(660)]
        bool Contains([MarshalAs(UnmanagedType.Interface), In] _Member t);
        [DispId(0x295)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x295)] get; }
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        /// <summary>
        /// The mutating calls take dispatch IDs 0x291 to 0x293 and 0x296, which fill the gaps
        /// around IndexOf at 0x290, Contains at 0x294 and Count at 0x295.
        /// </summary>
        [DispId(0x291), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveAt([In] int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x292)]
        void Add([MarshalAs(UnmanagedType.Interface), In] _Member Item);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x293)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x296)]
        bool Remove([In, MarshalAs(UnmanagedType.Interface)] _Member Item);
    }
}
