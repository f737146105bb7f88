namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents a collection of cube dimensions.
  /// </summary>
  [ComVisible(false)]
  public interface CubeDimensions : IEditableMetaCollection<CubeDimension>
  {
    /// <summary>
    /// Adds a dimension with the given name to the cube.
    /// </summary>
    CubeDimension NewItem(string name);
  }
}
