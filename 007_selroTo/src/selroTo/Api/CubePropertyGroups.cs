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
    new int Count { get; }
    new CubePropertyGroup this[int index] { get; }
    new CubePropertyGroup this[String id] { get; }
    new IList<CubePropertyGroup> List { get; }
    new IList<CubePropertyGroup> GetValues(IList<String> ids);
    new CubePropertyGroup ItemEx(String id, out int idx);
    new int IndexOf(String id);
    new bool Contains(String id);
    new IEnumerator<CubePropertyGroup> GetEnumerator();
    new void Remove(object identity);
    new void RemoveAt(String id);
    new void RemoveAt(int nIndex);
    new void Clear();
  }
}
