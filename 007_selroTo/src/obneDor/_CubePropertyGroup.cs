/*
 * Describes a group of cube properties as a COM object: its Id and Name, its _CubeProperties
 * collection, the _CubeDimension it belongs to, and a lookup from a member Id to a property. Each
 * member is a getter or a query; nothing here sets state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
    [Guid("240E71C9-1D5D-3D77-9CED-97648E64C87D")]
    [TypeLibType((short)4288)]
    [ComImport]
    public interface _CubePropertyGroup : _Meta
    {
        [DispId(255)]
        string Id { [return:
        MarshalAs(UnmanagedType.BStr)]
        [DispId(255)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get; }

        [DispId(256)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(256)]
        [return:
        MarshalAs(UnmanagedType.BStr)]
        get; }

        /// <summary>
        /// The new keyword gives MetaType and LastUpdated their own slots in this interface, hiding
        /// the _Meta declarations.
        /// </summary>
        [DispId(258)]
        new MetaType MetaType { [DispId(258)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get; }

        [DispId(259)]
        new DateTime LastUpdated { [DispId(259)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get; }

        [DispId(2255)]
        _CubeProperties Properties { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2255)]
        [return:
        MarshalAs(UnmanagedType.Interface)]
        get; }

        /// <summary>
        /// Returns a BStr string, whereas the method with the same DispId on _CubeProperties
        /// returns a _CubeProperty object.
        /// </summary>
        [DispId(2256)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return:
        MarshalAs(UnmanagedType.BStr)]
        string MemberToProperty([In] [MarshalAs(UnmanagedType.BStr)] string strMemberId);

        [DispId(2257)]
        _CubeDimension Dimension { [DispId(2257)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return:
        MarshalAs(UnmanagedType.Interface)]
        get; }
    }
}
