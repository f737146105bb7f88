/*
 * Declares a COM-imported, read-only collection of UserSession objects with an indexer, IndexOf,
 * Contains, Count and enumeration. Every member forwards to the COM object, so a Count read and a
 * later indexer call can see different contents if the server changes in between. Member order
 * fixes vtable slots.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
	[TypeLibType((short) 4288)]
	[Guid("34A90F66-CA09-4B44-AF0F-0A80D3107762")]
	[ComImport]
	public interface UserSessionsArray : IEnumerable
	{
		/// <summary>
		/// Default member through DispId 0; Index base and bounds come from the server.
		/// </summary>
		[DispId(0)]
		UserSession this[[In] int Index]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The server compares the passed UserSession pointer against its own items; the interface
		/// defines no result for a missing item.
		/// </summary>
		[DispId(656)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IndexOf([In][MarshalAs(UnmanagedType.Interface)] UserSession Item);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(660)]
		bool Contains([In][MarshalAs(UnmanagedType.Interface)] UserSession t);

		[DispId(661)]
		int Count
		{
			[DispId(661)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(-4)]
		[TypeLibFunc((short) 1)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IEnumerator GetEnumerator();
	}
}
