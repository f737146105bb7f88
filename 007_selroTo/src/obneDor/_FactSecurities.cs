/*
 * Gives managed code a typed view of a COM collection of fact security objects. Each member is
 * forwarded by the runtime to the COM object behind the reference, and that object does the actual
 * lookup, insertion and removal. Items can be reached in three ways: by a VARIANT identity through
 * the default indexer, by string Id, or by integer index. The interface also offers enumeration,
 * membership tests, creation through NewItem and a bulk Clear. Strings cross as BSTRs and items
 * cross as interface pointers.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace obneDor
{
	#region Interface _FactSecurities
	[ComImport]
	[Guid("8361DA0C-08ED-4241-BB8C-37164DA5FFC8")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface _FactSecurities : IEnumerable
	{
		[DispId(558)]
		int Count {
			[DispId(558)]
			get;
		}

		/// <summary>
		/// DispId -4 is the standard COM enumerator slot. The custom marshaler wraps the returned
		/// IEnumVARIANT as an IEnumerator, and the new modifier makes foreach over this type use
		/// that COM enumerator.
		/// </summary>
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[DispId(0)]
		_FactSecurity this[[In] [MarshalAs(UnmanagedType.Struct)] object identity] {
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(556)]
		[return: MarshalAs(UnmanagedType.Interface)]
		_FactSecurity get_ItemById([In] [MarshalAs(UnmanagedType.BStr)] string Id);

		[DispId(557)]
		[return: MarshalAs(UnmanagedType.Interface)]
		_FactSecurity get_ItemByIndex([In] int Index);

		[DispId(559)]
		bool TryGetValue([In] [MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] out _FactSecurity t);

		[DispId(560)]
		[return: MarshalAs(UnmanagedType.Interface)]
		_FactSecurity ItemEx([In] [MarshalAs(UnmanagedType.BStr)] string Id, out int idx);

		[DispId(561)]
		int IndexOf([In] [MarshalAs(UnmanagedType.BStr)] string Id);

		[DispId(562)]
		int IndexOfItem([In] [MarshalAs(UnmanagedType.Interface)] _FactSecurity t);

		[DispId(563)]
		bool Contains([In] [MarshalAs(UnmanagedType.BStr)] string Id);

		[DispId(564)]
		bool ContainsItem([In] [MarshalAs(UnmanagedType.Interface)] _FactSecurity t);

		[DispId(456)]
		string ContainingElementKind {
			[DispId(456)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(457)]
		string TargetCollectionKind {
			[DispId(457)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(755)]
		void Add([In] [MarshalAs(UnmanagedType.Interface)] _FactSecurity Item);

		[DispId(757)]
		void Remove([In] [MarshalAs(UnmanagedType.Struct)] object identity);

		[DispId(758)]
		void RemoveById([In] [MarshalAs(UnmanagedType.BStr)] string Id);

		[DispId(759)]
		void RemoveByIndex([In] int nIndex);

		[DispId(760)]
		void Clear();

		[DispId(2255)]
		[return: MarshalAs(UnmanagedType.Interface)]
		_FactSecurity NewItem([In] [MarshalAs(UnmanagedType.BStr)] string Name, [In] [MarshalAs(UnmanagedType.BStr)] string Rule, [In] FactDataState State);
	}
	#endregion	// Interface _FactSecurities
}
