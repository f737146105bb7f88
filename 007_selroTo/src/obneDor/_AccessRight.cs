/*
 * Declares a COM-imported object that extends _Meta with a read-only Principal and a readable and
 * writable Access level. Members inherited from _Meta are declared again with new, ahead of the
 * object's own members, because a ComImport interface does not carry its base's slots into its own
 * vtable. Each property call goes to the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
	[TypeLibType((short) 4288)]
	[Guid("4557C52B-E6CE-4BEC-B387-0B3D9F90F379")]
	[ComImport]
	public interface _AccessRight : _Meta
	{
		/// <summary>
		/// These redeclared members must keep _Meta's DispIds and order; moving or dropping one
		/// shifts every later vtable slot and sends calls to the wrong method.
		/// </summary>
		[DispId(255)]
		new string Id
		{
			[DispId(255)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(256)]
		new string Name
		{
			[DispId(256)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(258)]
		new MetaType MetaType
		{
			[DispId(258)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(259)]
		new DateTime LastUpdated
		{
			[DispId(259)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1156)]
		new bool IsModified
		{
			[DispId(1156)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1157)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void ApplyChanges();

		/// <summary>
		/// The members of this interface begin at DispId 2256, after the inherited members that use
		/// the lower ids.
		/// </summary>
		[DispId(2256)]
		SecurityPrincipal Principal
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2256)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Setting the level writes straight to the COM object; how that relates to IsModified or
		/// ApplyChanges is up to the server.
		/// </summary>
		[DispId(2257)]
		SecurityLevel Access
		{
			[DispId(2257)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2257)]
			set;
		}
	}
}
