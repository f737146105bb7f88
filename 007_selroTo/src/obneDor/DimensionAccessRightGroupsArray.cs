/*
 * Declares a read-only COM collection of _DimensionAccessRightGroup items that callers can index
 * by position, search, count and enumerate. Every member is forwarded by the runtime to the
 * unmanaged object behind the interface, and nothing is held on the managed side.
 */
namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Because the interface is ComImport with no InterfaceType attribute, the runtime treats it as
    /// dual and binds members by vtable position, so the member order must match the unmanaged
    /// interface.
    /// </summary>
    [ComImport, Guid("A21E5CE3-0905-45CE-9997-5450AC9C2883"), TypeLibType((short) 0x10c0)]
    public interface DimensionAccessRightGroupsArray : IEnumerable
    {
        [DispId(0)]
        _DimensionAccessRightGroup this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// 656 is 0x290 written in decimal, the same id that IndexOf has in the sibling
        /// collections.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(656)]
        int IndexOf([In, MarshalAs(UnmanagedType.Interface)] _DimensionAccessRightGroup Item);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(660)]
        bool Contains([In, MarshalAs(UnmanagedType.Interface)] _DimensionAccessRightGroup t);

        [DispId(0x295)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x295)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short) 1), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
