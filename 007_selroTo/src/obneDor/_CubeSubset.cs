/*
 * Describes a cube subset as a COM object: read-only Id and Name, the _CubeDimension it belongs
 * to, and its members as a _ReferencedCubeMembers collection. It extends _Meta and, as a dual
 * interface, its declaration order fixes the vtable slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
    [TypeLibType((short)4288)]
    [Guid("75D033FF-34AF-31B0-B7D9-931569A76B78")]
    [ComImport]
    public interface _CubeSubset : _Meta
    {
        [DispId(255)]
        string Id { [return:
        MarshalAs(UnmanagedType.BStr)]
        [DispId(255)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get; }

        [DispId(256)]
        string Name { [DispId(256)]
        [return:
        MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get; }

        /// <summary>
        /// Redeclared with new so MetaType and LastUpdated take slots in this interface and hide
        /// the _Meta members.
        /// </summary>
        [DispId(258)]
        new MetaType MetaType { [DispId(258)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get; }

        [DispId(259)]
        new DateTime LastUpdated { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(259)]
        get; }

        [DispId(2255)]
        _CubeDimension Dimension { [DispId(2255)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return:
        MarshalAs(UnmanagedType.Interface)]
        get; }

        /// <summary>
        /// Returns the member collection as an interface pointer, so callers reach members through
        /// _ReferencedCubeMembers rather than through this interface.
        /// </summary>
        [DispId(2256)]
        _ReferencedCubeMembers Members { [MethodImpl(MethodImplOptions.InternalCall)]
        [return:
        MarshalAs(UnmanagedType.Interface)]
        [DispId(2256)]
        get; }
    }
}
