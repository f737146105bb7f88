using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
  // Helper class that returns information about a specified point being
  // examined.  Contains an array of the cube members, the original record,
  // and a list of contributing aggregates, rollups and value records. 
  [ComImport]
  [TypeLibType((short)4288)]
  [Guid("552DE5F6-ACB2-47B5-840E-86FA3F9B92D5")]
  public interface RequestedPoint
  {
    /// <summary>
    /// Cube members identifying the examined point, one per dimension of the cube.
    /// </summary>
    [DispId(2255)]
    CubeMembersArray Members { [DispId(2255), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// The source record stored at this point itself, as opposed to records that contribute to it.
    /// </summary>
    [DispId(2256)]
    DrillThroughRecord Original { [DispId(2256), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// Contributing records are split into three groups; each is its own collection and may be
    /// empty.
    /// </summary>
    [DispId(2257)]
    DrillThroughRecords Aggregates { [DispId(2257), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(2258)]
    DrillThroughRecords Rollups { [DispId(2258), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(2259)]
    DrillThroughRecords Values { [DispId(2259), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
  }
}
