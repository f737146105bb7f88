/*
 * Declares a COM-imported, read-only collection of UserThreadInfo objects that offers an indexer,
 * IndexOf, Contains, Count and enumeration. All calls go to the COM object and nothing is stored
 * on the .NET side. Because the interface is dual, the order of members sets vtable slots and must
 * match the server.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
	[TypeLibType((short) 4288)]
	[Guid("FD7A5042-3C5B-46F3-9EDC-1F637EE423F3")]
	[ComImport]
	public interface UserThreadInfosArray : IEnumerable
	{
		/// <summary>
		/// DispId 0 makes this the default member; the server decides the valid Index range.
		/// </summary>
		[DispId(0)]
		UserThreadInfo this[[In] int Index]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(656)]
		int IndexOf([In][MarshalAs(UnmanagedType.Interface)] UserThreadInfo Item);

		[DispId(660)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool Contains([In][MarshalAs(UnmanagedType.Interface)] UserThreadInfo t);

		[DispId(661)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(661)]
			get;
		}

		/// <summary>
		/// DispId -4 is the COM enumerator id; the custom marshaler wraps the native IEnumVARIANT
		/// so foreach works.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[TypeLibFunc((short) 1)]
		IEnumerator GetEnumerator();
	}
}
