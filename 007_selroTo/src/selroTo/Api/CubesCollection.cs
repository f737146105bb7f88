namespace selroTo.Api
{
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents a collection of cubes.
  /// </summary>
  [ComVisible(false)]
  public interface CubesCollection : ICollection<Cube>, IArray<Cube>, MetaCollection
  {
    /// <summary>
    /// These members restate the inherited ones, so callers do not hit ambiguous calls.
    /// </summary>
    Cube this[int index] { get; set; }
    int Count { get; }
    Cube[] ToArray();
  }
}
