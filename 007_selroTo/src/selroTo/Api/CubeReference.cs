namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents a reference to a base cube.
  /// </summary>
  [ComVisible(false)]
  public interface CubeReference
  {
    /// <summary>
    /// Gets the cube.
    /// </summary>
    Cube Cube { get; }

    /// <summary>
    /// Gets the cube dimensions reference.
    /// </summary>
    DimensionsReferences Dimensions { get; }
  }
}
