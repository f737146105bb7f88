/*
 * Declares a COM-imported, read-only collection of strings with an indexer, IndexOf, Contains,
 * Count and an enumerator. Strings cross in both directions as BSTRs, which the interop marshaler
 * copies to and from .NET strings. Each call reaches the COM object, and nothing is held locally.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
	[Guid("B5B62AD5-78FA-44B9-980D-B2516ECD7C1F")]
	[TypeLibType((short) 4288)]
	[ComImport]
	public interface StringArray : IEnumerable
	{
		[DispId(0)]
		string this[[In] int Index]
		{
			// The returned BSTR is copied into a managed string and the native copy is freed by
			// the marshaler.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// The argument is passed as a BSTR; how the comparison is made, such as case sensitivity,
		/// is decided by the server.
		/// </summary>
		[DispId(656)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IndexOf([In][MarshalAs(UnmanagedType.BStr)] string Item);

		[DispId(660)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool Contains([In][MarshalAs(UnmanagedType.BStr)] string t);

		[DispId(661)]
		int Count
		{
			[DispId(661)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[TypeLibFunc((short) 1)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();
	}
}
