/*
 * Declares a COM-imported, read-only collection of _Slice objects in the same shape as the other
 * array interfaces here: indexer, IndexOf, Contains, Count and an enumerator. Every call crosses
 * into the COM object, so the results reflect the server's current contents. Member order fixes
 * vtable slots and must be kept.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
	[TypeLibType((short) 4288)]
	[Guid("EFF3074F-A0CE-44B5-8F8D-AFE7712512A4")]
	[ComImport]
	public interface SlicesArray : IEnumerable
	{
		/// <summary>
		/// Default member by DispId 0; bounds are checked, if at all, by the server.
		/// </summary>
		[DispId(0)]
		_Slice this[[In] int Index]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Lookup happens on the server, which decides what counts as a match for the passed _Slice
		/// interface pointer.
		/// </summary>
		[DispId(656)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IndexOf([In][MarshalAs(UnmanagedType.Interface)] _Slice Item);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(660)]
		bool Contains([In][MarshalAs(UnmanagedType.Interface)] _Slice t);

		[DispId(661)]
		int Count
		{
			[DispId(661)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc((short) 1)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();
	}
}
