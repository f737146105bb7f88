/*
 * Declares two COM-imported dual interfaces for security principals held by a COM server.
 * _SecurityGroup exposes a group's identity, description, its Users collection, a membership test
 * by user name and renaming. _SecurityGroupUser shares the identity, description and Rename
 * members under the same DispIds and adds ChangePassword. It also links out to a _SecurityGroup
 * and a _SecurityUser. Every member is forwarded to the server by the runtime callable wrapper, so
 * behaviour and validation live there.
 */
namespace obneDor
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// .NET does not copy a base COM interface's methods into the derived interface's vtable. Any
	/// base members the server's vtable carries must therefore be declared here again, in slot
	/// order.
	/// </summary>
	[ComImport, TypeLibType(((short) (TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual))), Guid("52871BA9-647F-40DA-94D5-1D21E59721FC")]
	public interface _SecurityGroup : _Meta
	{
		/// <summary>
		/// These identity and change-tracking members use the same DispIds in both interfaces of
		/// this file, so a late-bound caller can read them the same way from either.
		/// </summary>
		[DispId(0xff)] string Id {
			[DispId(0xff), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
		}
		[DispId(0x100)] string Name {
			[MethodImpl(MethodImplOptions.InternalCall), DispId(0x100)] [return: MarshalAs(UnmanagedType.BStr)] get;
		}
		[DispId(0x102)] MetaType MetaType {
			[DispId(0x102), MethodImpl(MethodImplOptions.InternalCall)] get;
		}
		[DispId(0x103)] DateTime LastUpdated {
			[MethodImpl(MethodImplOptions.InternalCall), DispId(0x103)] get;
		}
		[DispId(0x484)] bool IsModified {
			[DispId(0x484), MethodImpl(MethodImplOptions.InternalCall)] get;
		}
		/// <summary>
		/// IsModified and ApplyChanges are only exposed here. What counts as a modification and
		/// what applying does are decided by the server.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x485)]
		void ApplyChanges();
		[DispId(0x8cf)] _Database Database {
			[DispId(0x8cf), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
		}
        [DispId(0x8d3)]
        bool CanAddDimensionsAndCubes {
            [DispId(0x8d3), MethodImpl(MethodImplOptions.InternalCall)] get;
        }
        [DispId(0x8d4)]
        PrincipalType Type {
            [DispId(0x8d4), MethodImpl(MethodImplOptions.InternalCall)] get;
        }
        /// <summary>
        /// Description is the only property in this interface with a setter; the new value is sent
        /// to the server as a BSTR.
        /// </summary>
        [DispId(0x8d5)] string Description {
			[MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d5)] [return: MarshalAs(UnmanagedType.BStr)] get;
			[DispId(0x8d5), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set;
		}
		/// <summary>
		/// DispId 0x8d6 names Users here but ChangePassword in _SecurityGroupUser. Dispatch IDs are
		/// resolved per interface, so a call made through the wrong interface would reach a
		/// different member.
		/// </summary>
		[DispId(0x8d6)] _SecurityGroupUsers Users {
			[DispId(0x8d6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
		}
        [DispId(0x8d7), MethodImpl(MethodImplOptions.InternalCall)]
        bool ContainUser([In, MarshalAs(UnmanagedType.BStr)] string UserName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d8)]
        void Rename([In, MarshalAs(UnmanagedType.BStr)] string newName);
    }

	/// <summary>
	/// Same dual, non-extensible layout as _SecurityGroup but with its own GUID, deriving from
	/// _SecurityUser instead of _Meta.
	/// </summary>
	[ComImport, TypeLibType(((short) (TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual))), Guid("6F64462D-12C7-4D4F-8B19-B806EB99F35B")]
	public interface _SecurityGroupUser : _SecurityUser
	{
		[DispId(0xff)] string Id {
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(0xff), MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(0x100)] string Name {
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(0x100), MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(0x102)] MetaType MetaType {
			[DispId(0x102), MethodImpl(MethodImplOptions.InternalCall)] get;
		}
		[DispId(0x103)] DateTime LastUpdated {
			[DispId(0x103), MethodImpl(MethodImplOptions.InternalCall)] get;
		}
		[DispId(0x484)] bool IsModified {
			[DispId(0x484), MethodImpl(MethodImplOptions.InternalCall)] get;
		}
		[DispId(0x485), MethodImpl(MethodImplOptions.InternalCall)]
		void ApplyChanges();
		[DispId(0x8cf)] _Database Database
		{
			[DispId(0x8cf)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
        [DispId(0x8d3)]
        bool CanAddDimensionsAndCubes {
            [DispId(0x8d3), MethodImpl(MethodImplOptions.InternalCall)] get;
        }
        [DispId(0x8d4)]
        PrincipalType Type {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d4)] get;
        }
        [DispId(0x8d5)] string Description {
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(0x8d5), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(0x8d5), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
        /// <summary>
        /// ChangePassword returns nothing, so any rejection of the old password can surface only as
        /// a COM error from the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d6)]
        void ChangePassword([In, MarshalAs(UnmanagedType.BStr)] string oldPassword, [In, MarshalAs(UnmanagedType.BStr)] string newPassword);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d8)]
        void Rename([In, MarshalAs(UnmanagedType.BStr)] string newName);
        /// <summary>
        /// Group and User each return an interface pointer the server picks, typed as
        /// _SecurityGroup and _SecurityUser respectively.
        /// </summary>
        [DispId(0x901)] _SecurityGroup Group
		{
			[DispId(0x901), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
		}
		[DispId(0x902)] _SecurityUser User
		{
			[DispId(0x902), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
		}
	}
}
