/*
 * Wraps a COM value that is exposed both as a double and as a string, with a FactValueType
 * Discriminator alongside them. It also offers conversion methods to and from double, string and a
 * VARIANT object.
 */
using System;
using System.Runtime.InteropServices;

namespace obneDor
{
	#region Interface _FactValue
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("C0EBFF6D-8A1C-4E23-A06F-5567C5227E74")]
	public interface _FactValue
	{
		[DispId(2255)]
		FactValueType Discriminator {
			[DispId(2255)]
			get;
			[DispId(2255)]
			[param: In]
			set;
		}

		[DispId(2256)]
		double DoubleValue {
			[DispId(2256)]
			get;
			[DispId(2256)]
			[param: In]
			set;
		}

		[DispId(2257)]
		string StringValue {
			[DispId(2257)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(2257)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(2258)]
		double ToDouble();

		/// <summary>
		/// Calls made through a _FactValue reference bind to this COM method. The same object typed
		/// as object uses Object.ToString instead.
		/// </summary>
		[DispId(2259)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string ToString();

		[DispId(2260)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object ToObject();

		[DispId(2261)]
		void FromDouble([In] double Value);

		[DispId(2262)]
		void FromString([In] [MarshalAs(UnmanagedType.BStr)] string Value);

		[DispId(2263)]
		void FromObject([In] [MarshalAs(UnmanagedType.Struct)] object Value);
	}
	#endregion	// Interface _FactValue
}
