namespace selroTo.Api
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represent an indexed set of cubes.
  /// </summary>
  [ComVisible(false)]
  public interface CubesArray : MetaArray, IArray<Cube>
  {
    /// <summary>
    /// Gets the cube at a specified location.
    /// </summary>
    new Cube this[int index] { get; }

    /// <summary>
    /// Gets the number of cubes in the set.
    /// </summary>
    new int Count { get; }

    /// <summary>
    /// Returns array of cubes
    /// </summary>
    /// <returns>Array of cubes.</returns>
    new Cube[] ToArray();

    /// <summary>
    /// Gets an <see cref="IEnumerator{T}"/> typed object that can be used to iterate
    /// through all cubes in the set.
    /// </summary>
    /// <returns></returns>
    new IEnumerator<Cube> GetEnumerator();
  }
}
