namespace selroTo.Api
{
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  [ComVisible(false)]
  public interface CubeAliases : IEditableMetaCollection<CubeAlias>, Aliases
  {
    new CubeAlias MemberToAlias(string strMemberId);

    new CubeMember AliasToMember(string strAlias);

    /// <summary>
    /// Creates a cube alias from an existing alias.
    /// </summary>
    CubeAlias NewItem(Alias alias);

    /// <summary>
    /// These members restate the ones inherited from both the cube and the database bases, so
    /// callers do not hit ambiguous calls.
    /// </summary>
    new int Count { get; }
    new CubeAlias this[int index] { get; }
    new CubeAlias this[string id] { get; }
    new IList<CubeAlias> List { get; }
    new IList<CubeAlias> GetValues(IList<string> ids);
    new CubeAlias ItemEx(string id, out int idx);
    new int IndexOf(string id);
    new bool Contains(string id);
    new IEnumerator<CubeAlias> GetEnumerator();
    new void Remove(object identity);
    new void RemoveAt(string id);
    new void RemoveAt(int nIndex);
    new void Clear();
  }
}
