namespace selroTo.Api
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represent an indexed set of cube properties.
  /// </summary>
  [ComVisible(false)]
  public interface CubePropertiesArray : IArray<CubeProperty>, MetaArray
  {
    /// <summary>
    /// Gets the cube property found at a specified location.
    /// </summary>
    new CubeProperty this[int index] { get; }

    /// <summary>
    /// Gets the number of cube properties in the set.
    /// </summary>
    new int Count { get; }

    /// <summary>
    /// Returns array with cube properties.
    /// </summary>
    /// <returns>Array of cube properties.</returns>
    new CubeProperty[] ToArray();

    /// <summary>
    /// Gets an <see cref="IEnumerator{T}"/> typed object that can be used to iterate
    /// through all cube properties in the set.
    /// </summary>
    /// <returns></returns>
    new IEnumerator<CubeProperty> GetEnumerator();
  }
}
