/*
 * Cube-typed alias collection; its lookups return cube types, and NewItem builds a cube alias from
 * an existing alias.
 */
namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  [ComVisible(false)]
  public interface CubeAliases : IEditableMetaCollection<CubeAlias>, Aliases
  {
    new CubeAlias MemberToAlias(string strMemberId);

    new CubeMember AliasToMember(string strAlias);

    CubeAlias NewItem(Alias alias);
  }
}
