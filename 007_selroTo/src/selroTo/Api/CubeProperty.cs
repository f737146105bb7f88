namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents a cube member property. This is a name-value
  /// pair.
  /// </summary>
  [ComVisible(false)]
  public interface CubeProperty : Property
  {
    /// <summary>
    /// Gets the property group ownign this property.
    /// </summary>
    new CubePropertyGroup Group { get; }

    /// <summary>
    /// Gets the cube member owning this property.
    /// </summary>
    new CubeMember Member { get; }
  }
}
