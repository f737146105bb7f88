namespace selroTo.Api
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represent an indexed set of cube dimensions.
  /// </summary>
  [ComVisible(false)]
  public interface CubeDimensionsArray : MetaArray, IArray<CubeDimension>, DimensionsArray
  {
    /// <summary>
    /// Gets or sets the cube dimension at a specified location.
    /// </summary>
    new CubeDimension this[int index] { get; set; }

    /// <summary>
    /// Gets the number of objects in the set.
    /// </summary>
    new int Count { get; }

    /// <summary>
    /// Returns array of cube dimensions
    /// </summary>
    /// <returns>Array of cube dimensions.</returns>
    new CubeDimension[] ToArray();

    /// <summary>
    /// Gets an <see cref="IEnumerator{T}"/> typed object that can be used to iterate
    /// through all cube dimensions in the set.
    /// </summary>
    /// <returns></returns>
    new IEnumerator<CubeDimension> GetEnumerator();
  }
}
