/*
 * Declares a COM-imported, read-only collection of _SliceDimension objects that offers an indexer,
 * IndexOf, Contains, Count and enumeration. Each member forwards to the COM object through its
 * DispId and nothing is cached on the .NET side. Since the interface is dual by default, member
 * order defines vtable slots and must not change.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
	[TypeLibType((short) 4288)]
	[Guid("8A0EE7AA-3D0C-4171-ACE3-8BA9470B4705")]
	[ComImport]
	public interface SliceDimensionsArray : IEnumerable
	{
		/// <summary>
		/// DispId 0 makes this the default member; the index range and base are set by the server.
		/// </summary>
		[DispId(0)]
		_SliceDimension this[[In] int Index]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(656)]
		int IndexOf([In][MarshalAs(UnmanagedType.Interface)] _SliceDimension Item);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(660)]
		bool Contains([In][MarshalAs(UnmanagedType.Interface)] _SliceDimension t);

		[DispId(661)]
		int Count
		{
			[DispId(661)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Standard enumerator id -4; the custom marshaler adapts IEnumVARIANT so foreach works.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[TypeLibFunc((short) 1)]
		IEnumerator GetEnumerator();
	}
}
