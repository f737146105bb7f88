/*
 * Declares a COM-imported dimension interface that extends _CubeDimension and exposes read-only
 * properties plus one query method, FindMembersByLevel. The runtime forwards every member to the
 * COM object by DispId. Database, Cube and Slice lead to containing objects. Members, Roots,
 * Subsets, PropertyGroups, AliasGroups and Groups return collection interfaces. Dimension, Member
 * and Subset return the single objects tied to this slice dimension.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
    /// <summary>
    /// It has no InterfaceType attribute, so it is imported as dual, which matches the 4288 flags
    /// (dual, nonextensible, dispatchable).
    /// </summary>
    [TypeLibType(4288)]
    [Guid("2B9A4B1D-F3F9-448A-9709-E28475B503ED")]
    [ComImport]
    public interface _SliceDimension : _CubeDimension
    {
        /// <summary>
        /// Id and Name arrive as BSTRs converted to managed strings. The DispIds must match the
        /// type library because late-bound callers resolve members by ID.
        /// </summary>
        [DispId(255)]
        string Id { [DispId(255)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(256)]
        string Name { [DispId(256)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(258)]
        MetaType MetaType { [DispId(258)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        /// <summary>
        /// LastUpdated uses default DateTime marshaling, which converts from the COM DATE type.
        /// </summary>
        [DispId(259)]
        DateTime LastUpdated { [DispId(259)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        [DispId(2255)]
        string Description { [DispId(2255)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(2256)]
        int MaxLevel { [DispId(2256)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        [DispId(2257)]
        _Database Database { [DispId(2257)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Members returns a _CubeMembers collection, while Roots returns the distinct
        /// _ReferencedCubeMembers type, so the two cannot be used interchangeably.
        /// </summary>
        [DispId(2258)]
        _CubeMembers Members { [DispId(2258)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2259)]
        _ReferencedCubeMembers Roots { [DispId(2259)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2260)]
        _CubeSubsets Subsets { [DispId(2260)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2261)]
        _CubePropertyGroups PropertyGroups { [DispId(2261)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2262)]
        _CubeAliasGroups AliasGroups { [DispId(2262)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2263)]
        _Cube Cube { [DispId(2263)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Groups is typed _DimensionAccessRightGroups, not the _SliceAccessRightGroups collection
        /// declared alongside.
        /// </summary>
        [DispId(2264)]
        _DimensionAccessRightGroups Groups { [DispId(2264)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Returns a CubeMembersArray for Level. Any range check on Level happens in the COM
        /// object, since nothing here validates it.
        /// </summary>
        [DispId(2265)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CubeMembersArray FindMembersByLevel([In] int Level);

        /// <summary>
        /// Slice, Dimension, Member and Subset use DispIds 2305 to 2308, outside the 2255 to 2265
        /// block above. Attribute order on their getters has no effect.
        /// </summary>
        [DispId(2305)]
        _Slice Slice { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2305)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Returns a _CubeDimension reference that is separate from the base interface this one
        /// extends.
        /// </summary>
        [DispId(2306)]
        _CubeDimension Dimension { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2306)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2307)]
        _CubeMember Member { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2307)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2308)]
        _CubeSubset Subset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2308)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }

}
