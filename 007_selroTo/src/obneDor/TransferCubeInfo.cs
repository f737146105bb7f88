/*
 * Declares a COM-imported property set made of a TransferMethod choice, three boolean flags, a
 * formula string and two read-only CubeReference properties, plus the four-value TransferMethod
 * enum. Settable properties write straight through to the COM object with each call, and the cube
 * references can only be read here. What the flags and formula do is decided by the server.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
	[TypeLibType((short) 4288)]
	[Guid("5974A02C-A9FA-4e1c-9832-96BB3A3C47A4")]
	[ComImport]
	public interface TransferCubeInfo
	{
		/// <summary>
		/// DispIds here start at 2255, the same numbers other interfaces use; DispIds only need to
		/// be unique within one interface.
		/// </summary>
		[DispId(2255)]
		TransferMethod TransferMethod
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2255)]
			get;
			[DispId(2255)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// The COM side receives a VARIANT_BOOL, which the interop layer converts to and from a
		/// .NET bool.
		/// </summary>
		[DispId(2256)]
		bool SkipZeros
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2256)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(2256)]
			set;
		}

		[DispId(2257)]
		bool SkipAggregates
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2257)]
			get;
			[DispId(2257)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(2258)]
		bool SkipCalculated
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2258)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2258)]
			set;
		}

		/// <summary>
		/// Passed and returned as a BSTR; the interface puts no format or length rule on it.
		/// </summary>
		[DispId(2259)]
		string TransformationFormula
		{
			[DispId(2259)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(2259)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Getter only: this interface offers no way to replace the source reference, only to read
		/// it.
		/// </summary>
		[DispId(2260)]
		CubeReference SourceCube
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2260)]
			get;
		}

		[DispId(2261)]
		CubeReference DestinationCube
		{
			[DispId(2261)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}

	/// <summary>
	/// Values are fixed integers shared with the COM server; reordering or renumbering them would
	/// change the method the server applies.
	/// </summary>
	[Guid("E463CF29-5014-4af0-81DD-B331F8B82A1C")]
	public enum TransferMethod
	{
		TransferMethod_Set = 0,
		TransferMethod_Accumulate = 1,
		TransferMethod_Clear = 2,
		TransferMethod_Transform = 3
	}
}
