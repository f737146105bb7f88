/*
 * Describes, through COM, one server attempt to rebuild cube data: callers set the three rebuild
 * flags and then read back the outcome and the record counts, with every member forwarded to the
 * COM object by its dispatch id.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
  // Helper class that returns information about a servers attempt to
  // rebuild all data on cubes listed in Cubes.
  [ComImport]
  [TypeLibType((short)4288)]
  [Guid("EECDA134-8DAF-4337-A331-50C9AFF3BF43")]
  public interface RebuildCubeInfo
  {
    /// <summary>
    /// Read-only; the cube list is returned as a COM interface reference.
    /// </summary>
    [DispId(2255)]
    CubeReferences Cubes { [DispId(2255), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// The three flags are the only writable members here, and each one's get and set share a
    /// single dispatch id.
    /// </summary>
    [DispId(2256)]
    bool RebuildMetaData { [DispId(2256), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2256), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(2257)]
    bool AddMetaData { [DispId(2257), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2257), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(2258)]
    bool RebuildHierarchies { [DispId(2258), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2258), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(2259)]
    bool Success { [DispId(2259), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(2260)]
    int RecordPassCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(2260)] get; }

    [DispId(2261)]
    int RecordFailCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(2261)] get; }
  }
}
