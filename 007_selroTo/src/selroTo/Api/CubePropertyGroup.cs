namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// A property group is a collection of properties for the members
  /// of a cube dimension.
  /// </summary>
  [ComVisible(false)]
  public interface CubePropertyGroup : PropertyGroup
  {
    /// <summary>
    /// Gets the collection of properties.
    /// </summary>
    new CubeProperties Properties { get; }

    /// <summary>
    /// Gets the dimension owning the property group.
    /// </summary>
    new CubeDimension Dimension { get; }
  }
}
