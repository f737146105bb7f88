namespace selroTo.Api
{
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents a collection of cube dimensions.
  /// </summary>
  [ComVisible(false)]
  public interface CubeDimensionsCollection : ICollection<CubeDimension>, IArray<CubeDimension>, MetaCollection
  {
    /// <summary>
    /// These members restate the ones inherited from several base interfaces, so a single
    /// declaration serves all of them.
    /// </summary>
    CubeDimension this[int index] { get; set; }
    int Count { get; }
    CubeDimension[] ToArray();
  }
}
