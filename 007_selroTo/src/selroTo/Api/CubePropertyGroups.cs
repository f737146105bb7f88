namespace selroTo.Api
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The property groups of a cube dimension. It is also the database-level
  /// <see cref="PropertyGroups"/> of the same groups.
  /// </summary>
  [ComVisible(false)]
  public interface CubePropertyGroups : IEditableMetaCollection<CubePropertyGroup>, INotifyCollection<CubePropertyGroupsArray>, PropertyGroups
  {
    /// <summary>
    /// These members restate the ones inherited from both the cube and the database bases, so
    /// callers do not hit ambiguous calls.
    /// </summary>
    new CubePropertyGroup this[int index] { get; }
    new CubePropertyGroup this[String id] { get; }
    new IList<CubePropertyGroup> List { get; }
  }
}
