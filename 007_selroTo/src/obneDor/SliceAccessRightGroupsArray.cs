/*
 * Declares a COM-imported, read-only collection of _SliceAccessRightGroup objects and a four-value
 * SliceConstraintType enum. Every member is a runtime-implemented call that goes to the COM
 * object, so the .NET side keeps no state and each Count or indexer access is a fresh call. A
 * foreach over the interface goes through GetEnumerator.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
	[TypeLibType((short) 4288)]
	[Guid("0BB4BAB6-5453-4a27-B83A-A336CDA17EDA")]
	[ComImport]
	public interface SliceAccessRightGroupsArray : IEnumerable
	{
		/// <summary>
		/// Default member (DispId 0), so late-bound callers can index the object directly; whether
		/// Index starts at 0 or 1 is up to the COM server.
		/// </summary>
		[DispId(0)]
		_SliceAccessRightGroup this[[In] int Index]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(656)]
		int IndexOf([In][MarshalAs(UnmanagedType.Interface)] _SliceAccessRightGroup Item);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(660)]
		bool Contains([In][MarshalAs(UnmanagedType.Interface)] _SliceAccessRightGroup t);

		[DispId(661)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(661)]
			get;
		}

		/// <summary>
		/// DispId -4 is the standard COM enumerator id; the custom marshaler wraps the returned
		/// IEnumVARIANT as a .NET IEnumerator.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[TypeLibFunc((short) 1)]
		IEnumerator GetEnumerator();
	}

	/// <summary>
	/// Values are fixed integers shared with the COM side, so renumbering them changes what the
	/// server receives.
	/// </summary>
	[Guid("77F185C8-3C8D-4021-98B8-CD1E626D819B")]
	public enum SliceConstraintType
	{
		SliceConstraintType_HideEmptyRows = 0,
		SliceConstraintType_HideEmptyColumns = 1,
		SliceConstraintType_RowConstraint = 2,
		SliceConstraintType_ColumnConstraint = 3
	}
}
