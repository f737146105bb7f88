/*
 * Managed dual COM view of one access-right entry that ties a _Dimension target to a
 * _SecurityGroup principal with a MetaAccess value. Like the other _Meta-derived interfaces, it
 * redeclares the inherited members first so the vtable slots line up before its own three
 * properties.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport(), Guid("46358B53-8E33-4369-9F87-2189CC4D5202"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface _DimensionAccessRightGroup : _Meta
    {
        #region 멤버 부분. _Meta 에서 기본 상속 받음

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
        /// Target and Principal have only getters, so an entry's dimension and group cannot be
        /// reassigned through this interface; Access is the one property here with a setter.
        /// </summary>
        _Dimension Target
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x8cf)]
            get;
        }

        _SecurityGroup Principal
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x8d0)]
            get;
        }

        MetaAccess Access
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x8d1)]
            get;
            // The setter reuses the getter's DispId 0x8d1, making Access a single read-write
            // dispatch property.
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x8d1)]
            set;
        }
    }
}
