/*
 * Describes a single fact security as a dual COM interface extending _Meta. Its identity,
 * timestamp and modification flag are read-only, Rule and State have setters, and Name is changed
 * through Rename.
 */
using System;
using System.Runtime.InteropServices;

namespace obneDor
{
	#region Interface _FactSecurity
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("DC39D21D-7EC6-45B0-8624-00C37E7955C7")]
	public interface _FactSecurity : _Meta
	{
		[DispId(255)]
		string Id {
			[DispId(255)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(256)]
		string Name {
			[DispId(256)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(258)]
		MetaType MetaType {
			[DispId(258)]
			get;
		}

		/// <summary>
		/// LastUpdated crosses the COM boundary as an OLE Automation DATE, which the interop layer
		/// converts to and from DateTime.
		/// </summary>
		[DispId(259)]
		DateTime LastUpdated {
			[DispId(259)]
			get;
		}

		[DispId(1156)]
		bool IsModified {
			[DispId(1156)]
			get;
		}

		[DispId(1157)]
		void ApplyChanges();

		[DispId(2255)]
		_Cube Cube {
			[DispId(2255)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The getter and setter both use dispid 2256, so they reach one COM property, and the
		/// value is read and written as a BSTR.
		/// </summary>
		[DispId(2256)]
		string Rule {
			[DispId(2256)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(2256)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(2257)]
		FactDataState State {
			[DispId(2257)]
			get;
			[DispId(2257)]
			[param: In]
			set;
		}

		[DispId(2258)]
		void Rename([In] [MarshalAs(UnmanagedType.BStr)] string newName);
	}
	#endregion	// Interface _FactSecurity
}
