namespace selroTo.Api
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The subsets of a cube dimension. It is also the database-level <see cref="Subsets"/> of
  /// the same subsets, so NewItem returns a <see cref="Subset"/>.
  /// </summary>
  [ComVisible(false)]
  public interface CubeSubsets : IEditableMetaCollection<CubeSubset>, INotifyCollection<CubeSubsetsArray>, Subsets
  {
    /// <summary>
    /// These members restate the ones inherited from both the cube and the database bases, so
    /// callers do not hit ambiguous calls.
    /// </summary>
    new CubeSubset this[int index] { get; }
    new CubeSubset this[String id] { get; }
    new IList<CubeSubset> List { get; }
  }
}
