namespace selroTo.Api
{
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  [ComVisible(false)]
  public interface CubeProperties : IEditableMetaCollection<CubeProperty>, Properties
  {
    /// <summary>
    /// Looks up a cube property by member identifier.
    /// </summary>
    new CubeProperty MemberToProperty(string strMemberId);

    /// <summary>
    /// These members restate the ones inherited from both the cube and the database bases, so
    /// callers do not hit ambiguous calls.
    /// </summary>
    new int Count { get; }
    new CubeProperty this[int index] { get; }
    new CubeProperty this[string id] { get; }
    new IList<CubeProperty> List { get; }
    new IList<CubeProperty> GetValues(IList<string> ids);
    new CubeProperty ItemEx(string id, out int idx);
    new int IndexOf(string id);
    new bool Contains(string id);
    new IEnumerator<CubeProperty> GetEnumerator();
    new void Remove(object identity);
    new void RemoveAt(string id);
    new void RemoveAt(int nIndex);
    new void Clear();
  }
}
