namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents a collection of cube alias groups.
  /// </summary>
  [ComVisible(false)]
  public interface CubeAliasGroups : IEditableMetaCollection<CubeAliasGroup>
  {
    /// <summary>
    /// Creates a cube alias group with the given name.
    /// </summary>
    CubeAliasGroup NewItem(string name);
  }  
}
