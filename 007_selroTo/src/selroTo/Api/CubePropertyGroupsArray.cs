namespace selroTo.Api
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represent an indexed set of cube property groups.
  /// </summary>
  [ComVisible(false)]
  public interface CubePropertyGroupsArray : MetaArray, IArray<CubePropertyGroup>
  {
    /// <summary>
    /// Gets the cube property group found at a specified location.
    /// </summary>
    new CubePropertyGroup this[int index] { get; }

    /// <summary>
    /// Gets the number of cube property groups in the set.
    /// </summary>
    new int Count { get; }

    /// <summary>
    /// Returns array with cube properties groups.
    /// </summary>
    /// <returns>Array of cube property groups.</returns>
    new CubePropertyGroup[] ToArray();

    /// <summary>
    /// Gets an <see cref="IEnumerator{T}"/> typed object that can be used to iterate
    /// through all cube properties in the set.
    /// </summary>
    /// <returns></returns>
    new IEnumerator<CubePropertyGroup> GetEnumerator();
  }
}
