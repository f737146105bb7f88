/*
 * Declares a COM dual interface that the runtime binds by its GUID to an unmanaged object, adding
 * four read-write import settings to the inherited import parameters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
	/// <summary>
	/// The GUID is the identity the runtime queries the COM object for, so it must match the
	/// unmanaged definition.
	/// </summary>
	[Guid("491CB5D7-BFA1-4D62-9569-805A2DA0D6E5")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface _XmlImportMetaDataInfo : BaseImportParams
	{
		/// <summary>
		/// Getter and setter share one DispId; late-bound callers tell them apart by property get
		/// versus put.
		/// </summary>
		[DispId(2255)]
		string InputFile
		{
			// The runtime forwards this call through the interface's vtable slot, which comes from
			// declaration order, so reordering members breaks early-bound calls.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2255)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2255)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(2256)]
		string LogFile
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2256)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2256)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(2257)]
		object CancelationObject
		{
			// UnmanagedType.Struct makes this object cross the COM boundary as a VARIANT.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2257)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2257)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(2275)]
		string ImportParams
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2275)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2275)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
