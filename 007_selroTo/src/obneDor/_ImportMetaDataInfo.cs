/*
 * Holds the settings for a metadata import as a dual COM interface extending BaseImportParams. It
 * covers input and log file paths, a cancellation VARIANT and a delimiter, and each of them can be
 * both read and written.
 */
using System;
using System.Runtime.InteropServices;

namespace obneDor
{
	#region Interface _ImportMetaDataInfo
	[ComImport]
	[Guid("7F9881B1-DD56-4036-85E3-70A858024836")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface _ImportMetaDataInfo : BaseImportParams
	{
		[DispId(2255)]
		string InputFile {
			[DispId(2255)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(2255)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(2256)]
		string LogFile {
			[DispId(2256)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(2256)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(2257)]
		object CancelationObject {
			[DispId(2257)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[DispId(2257)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// Delimiter keeps dispid 2275, as in _ImportFactDataInfo, and the other three properties
		/// here also match that interface's dispids.
		/// </summary>
		[DispId(2275)]
		string Delimiter {
			[DispId(2275)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(2275)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
	#endregion	// Interface _ImportMetaDataInfo
}
