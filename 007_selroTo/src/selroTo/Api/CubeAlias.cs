namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents an alias for cube member. 
  /// This object is part of the <see cref="CubeAliasGroup"/> concept.
  /// </summary>
  [ComVisible(false)]
  public interface CubeAlias : Alias
  {
    /// <summary>
    /// Gets the alias group owning this alias.
    /// </summary>
    new CubeAliasGroup Group { get; }

    /// <summary>
    /// Gets the cube member associated with this alias.
    /// </summary>
    new CubeMember Member { get; }
  }
}
