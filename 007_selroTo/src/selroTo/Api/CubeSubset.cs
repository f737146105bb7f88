namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents a custom subset of one or more hierarchies in a dimension.
  /// Subsets are used to reuse common groups of dimension members, for example time zones, low level (leaf) members...
  /// </summary>
  [ComVisible(false)]
  public interface CubeSubset : Subset
  {
    /// <summary>
    /// Gets the dimension in which this collection is defined.
    /// </summary>
    new CubeDimension Dimension { get; }

    /// <summary>
    /// Gets the collection of members contained in this collection.
    /// </summary>
    new ReferencedCubeMembers Members { get; }
  }
}
