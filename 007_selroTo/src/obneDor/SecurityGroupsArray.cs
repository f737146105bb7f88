/*
 * Read-only COM collection of _SecurityGroup objects, which are indexed, searched, counted and
 * enumerated through the COM object.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
  [TypeLibType((short)4288)]
  [ComImport]
  [Guid("D11D4EB4-B074-43CC-A983-5912D2ED8FA9")]
  public interface SecurityGroupsArray : IEnumerable
  {
    /// <summary>
    /// Default member (dispatch id 0): the index is passed in and the item comes back as a COM
    /// interface.
    /// </summary>
    [DispId(0)]
    _SecurityGroup this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(656), MethodImpl(MethodImplOptions.InternalCall)]
    int IndexOf([In, MarshalAs(UnmanagedType.Interface)] _SecurityGroup Item);

    [DispId(660), MethodImpl(MethodImplOptions.InternalCall)]
    bool Contains([In, MarshalAs(UnmanagedType.Interface)] _SecurityGroup t);

    [DispId(661)]
    int Count { [DispId(661), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Dispatch id -4 is the COM new-enum id, and the marshaler adapts the returned enumerator so
    /// foreach works over the groups.
    /// </summary>
    [DispId(-4), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)1)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();
  }
}
