/*
 * Holds the settings for a fact data import as a dual COM interface extending BaseImportParams.
 * These cover input and log file paths, a delimiter string, an operation and a cancellation
 * VARIANT. The target Cube and DestinationDimensions are read-only here. InputFile, LogFile,
 * CancelationObject and Delimiter use the same dispids as in _ImportMetaDataInfo.
 */
using System;
using System.Runtime.InteropServices;

namespace obneDor
{
	#region Interface _ImportFactDataInfo
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("393BE321-81BF-4C7A-AF60-3F92B906E80E")]
	public interface _ImportFactDataInfo : BaseImportParams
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

		/// <summary>
		/// Passed as a VARIANT, so any value that can be converted to one can be assigned; the COM
		/// side decides how the value is used.
		/// </summary>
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

		[DispId(2276)]
		_Cube Cube {
			[DispId(2276)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(2277)]
		ImportOperation Operation {
			[DispId(2277)]
			get;
			[DispId(2277)]
			[param: In]
			set;
		}

		[DispId(2278)]
		DestinationDimensionInfos DestinationDimensions {
			[DispId(2278)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
	#endregion	// Interface _ImportFactDataInfo
}
