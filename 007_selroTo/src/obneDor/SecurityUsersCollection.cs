/*
 * Editable COM collection of _SecurityUser objects: the same index, IndexOf, Contains, Count and
 * enumeration members as SecurityUsersArray, plus a settable indexer, Add, RemoveAt, Remove and
 * Clear, each forwarded to the COM object by its dispatch id.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
  // Special version of a _SecurityUsersArray class that supports iteration,
  // and adding/removing items.
  [ComImport]
  [TypeLibType((short)4288)]
  [Guid("BC1613E2-8878-4086-B6BB-F4BA92468613")]
  public interface SecurityUsersCollection : IEnumerable
  {
    /// <summary>
    /// Unlike the array interfaces, this default member has a setter, so the item at a given
    /// position can be replaced in place.
    /// </summary>
    [DispId(0)]
    _SecurityUser this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

    [DispId(656), MethodImpl(MethodImplOptions.InternalCall)]
    int IndexOf([In, MarshalAs(UnmanagedType.Interface)] _SecurityUser Item);

    [DispId(660), MethodImpl(MethodImplOptions.InternalCall)]
    bool Contains([In, MarshalAs(UnmanagedType.Interface)] _SecurityUser t);

    [DispId(661)]
    int Count { [DispId(661), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Enumerator on dispatch id -4, adapted for foreach by the custom marshaler.
    /// </summary>
    [DispId(-4), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)1)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();

    /// <summary>
    /// RemoveAt takes a position, while Remove takes the item itself and reports through its bool
    /// result.
    /// </summary>
    [DispId(657), MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveAt([In] int nIndex);

    /// <summary>
    /// Add takes the item as a COM interface and returns nothing.
    /// </summary>
    [DispId(658), MethodImpl(MethodImplOptions.InternalCall)]
    void Add([In, MarshalAs(UnmanagedType.Interface)] _SecurityUser Item);

    [DispId(659), MethodImpl(MethodImplOptions.InternalCall)]
    void Clear();

    [DispId(662), MethodImpl(MethodImplOptions.InternalCall)]
    bool Remove([In, MarshalAs(UnmanagedType.Interface)] _SecurityUser Item);
  }
}
