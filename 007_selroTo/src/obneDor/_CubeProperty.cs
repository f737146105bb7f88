/*
 * Describes one cube property as a COM object: read-only Id, Name and Value strings, the
 * _CubeMember it links to, and the _CubePropertyGroup whose Properties collection holds it. It
 * extends _Meta and, as a dual interface, its declaration order sets the vtable slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
    [Guid("AEC740EB-87FD-3846-B79C-9593E53F604A")]
    [TypeLibType((short)4288)]
    [ComImport]
    public interface _CubeProperty : _Meta
    {
        [DispId(255)]
        string Id { [DispId(255)]
        [return:
        MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get; }

        [DispId(256)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(256)]
        [return:
        MarshalAs(UnmanagedType.BStr)]
        get; }

        /// <summary>
        /// Redeclared with new so this interface keeps its own slot for MetaType and LastUpdated,
        /// hiding the _Meta members when called through a _CubeProperty reference.
        /// </summary>
        [DispId(258)]
        new MetaType MetaType { [DispId(258)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get; }

        [DispId(259)]
        new DateTime LastUpdated { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(259)]
        get; }

        /// <summary>
        /// Member and Group return interface pointers, so callers can move from a property to its
        /// member or to its group without a further lookup.
        /// </summary>
        [DispId(2255)]
        _CubeMember Member { [DispId(2255)]
        [return:
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get; }

        [DispId(2256)]
        string Value { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2256)]
        [return:
        MarshalAs(UnmanagedType.BStr)]
        get; }

        [DispId(2257)]
        _CubePropertyGroup Group { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2257)]
        [return:
        MarshalAs(UnmanagedType.Interface)]
        get; }
    }
}
