/*
 * Read-only COM collection of RequestedPoint objects that callers can index, search, count and
 * enumerate; it has no members for adding or removing items.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
  // Collection of RequestedPoint classes.
  [ComImport]
  [TypeLibType((short)4288)]
  [Guid("7B6AD63D-A0E9-4322-A76D-F884CE5F304A")]
  public interface RequestedPoints : IEnumerable
  {
    /// <summary>
    /// Dispatch id 0 makes this the default member, so COM clients can index the collection without
    /// naming the property.
    /// </summary>
    [DispId(0)]
    RequestedPoint this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(656), MethodImpl(MethodImplOptions.InternalCall)]
    int IndexOf([In, MarshalAs(UnmanagedType.Interface)] RequestedPoint Item);

    [DispId(660), MethodImpl(MethodImplOptions.InternalCall)]
    bool Contains([In, MarshalAs(UnmanagedType.Interface)] RequestedPoint t);

    [DispId(661)]
    int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(661)] get; }

    /// <summary>
    /// Dispatch id -4 is the standard enumerator id, and the custom marshaler wraps the COM
    /// IEnumVARIANT as a .NET IEnumerator so foreach works.
    /// </summary>
    [DispId(-4), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)1)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();
  }
}
