/*
 * Declares a COM-imported, read-only collection of _Subset objects that offers an indexer,
 * IndexOf, Contains, Count and enumeration. All members are runtime-implemented calls dispatched
 * to the COM object, so nothing is cached. The declaration order fixes the vtable layout and must
 * match the server's type library.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
	[TypeLibType((short) 4288)]
	[Guid("6440BA7D-4050-4C7F-BBB3-51669CAFA06C")]
	[ComImport]
	public interface SubsetsArray : IEnumerable
	{
		/// <summary>
		/// DispId 0 marks the default member; the server sets valid Index values.
		/// </summary>
		[DispId(0)]
		_Subset this[[In] int Index]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(656)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IndexOf([In][MarshalAs(UnmanagedType.Interface)] _Subset Item);

		[DispId(660)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool Contains([In][MarshalAs(UnmanagedType.Interface)] _Subset t);

		[DispId(661)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(661)]
			get;
		}

		/// <summary>
		/// DispId -4 is the COM enumerator id; the marshaler turns the IEnumVARIANT into an
		/// IEnumerator for foreach.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc((short) 1)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();
	}
}
