/*
 * Managed view of a dual COM dimension object, callable through its vtable or by DispId. The block
 * redeclared with new repeats the _Meta members first, because a ComImport interface does not
 * carry its base members into its own vtable, so the derived layout must list them itself in the
 * same slots. After them come dimension-specific getters that hand back related COM collections
 * (members, roots, subsets, property and alias groups, access-right groups) and a level lookup
 * that returns a MembersArray.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport(), Guid("DEFE447A-F96F-4A16-B1C9-F450169E5099"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface _Dimension : _Meta
    {
        #region 멤버 부분. _Meta 에서 기본 상속 받음

        /// <summary>
        /// These six members must stay in this order and ahead of everything else; moving one
        /// shifts every later vtable slot, and calls then land on the wrong native method.
        /// </summary>
        new string Id
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0xff)]
            get;
        }

        new string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x100)]
            get;
        }

        new MetaType MetaType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x102)] 
            get;
        }

        new DateTime LastUpdated
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x103)]
            get;
        }

        new bool IsModified
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x484)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x485)]
        new void ApplyChanges();

        #endregion


        /// <summary>
        /// Get and set share DispId 0x8cf, as the accessor pair of one dispatch property; the
        /// setter marshals the string in as a BSTR.
        /// </summary>
        string Description
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x8cf)]
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x8cf)]
            set;
        }

        int MaxLevel
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x8d0)]
            get;
        }

        _Database Database
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x8d1)]
            get;
        }

        _Members Members
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x8d2)]
            get;
        }

        _ReferencedMembers Roots
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x8d3)]
            get;
        }

        _Subsets Subsets
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x8d4)]
            get;
        }

        _PropertyGroups PropertyGroups
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x8d5)]
            get;
        }

        _AliasGroups AliasGroups
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x8d6)]
            get;
        }

        _DimensionAccessRightGroups Groups
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x8d7)]
            get;
        }

        /// <summary>
        /// The level goes in as a plain int and nothing on this side checks its range; the result
        /// comes back as a COM interface pointer typed as MembersArray.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x8d8)]
        MembersArray FindMembersByLevel([In] int Level);
    }
}
