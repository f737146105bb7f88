/*
 * Alias group whose aliases, dimension and alias lookups return cube-specific types.
 */
namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  [ComVisible(false)]
  public interface CubeAliasGroup : AliasGroup
  {
    new CubeAliases Aliases { get; }

    new CubeDimension Dimension { get; }

    new CubeMember AliasToMember(string strAlias);
  }
}
