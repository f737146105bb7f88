namespace selroTo.Api
{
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
    new CubeAliasGroup this[int index] { get; }
    new CubeAliasGroup this[string id] { get; }
  }  
}
