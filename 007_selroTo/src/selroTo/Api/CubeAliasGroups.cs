namespace selroTo.Api
{
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents a collection of cube alias groups.
  /// </summary>
  [ComVisible(false)]
  public interface CubeAliasGroups : IEditableMetaCollection<CubeAliasGroup>, AliasGroups
  {
    /// <summary>
    /// Creates a cube alias group with the given name.
    /// </summary>
    CubeAliasGroup NewItem(string name);

    /// <summary>
    /// These members restate the ones inherited from both the cube and the database bases, so
    /// callers do not hit ambiguous calls.
    /// </summary>
    new int Count { get; }
    new CubeAliasGroup this[int index] { get; }
    new CubeAliasGroup this[string id] { get; }
    new IList<CubeAliasGroup> List { get; }
    new IList<CubeAliasGroup> GetValues(IList<string> ids);
    new CubeAliasGroup ItemEx(string id, out int idx);
    new int IndexOf(string id);
    new bool Contains(string id);
    new IEnumerator<CubeAliasGroup> GetEnumerator();
    new void Remove(object identity);
    new void RemoveAt(string id);
    new void RemoveAt(int nIndex);
    new void Clear();
  }  
}
