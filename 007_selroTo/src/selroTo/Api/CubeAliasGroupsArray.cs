namespace selroTo.Api
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represent an indexed set of objects with the current type.
  /// </summary>
  [ComVisible(false)]
  public interface CubeAliasGroupsArray : IArray<CubeAliasGroup>, MetaArray, AliasGroupsArray
  {
    /// <summary>
    /// Gets the object found at a specified location.
    /// </summary>
    new CubeAliasGroup this[int index] { get; }

    /// <summary>
    /// Gets the number of objects in the set.
    /// </summary>
    new int Count { get; }

    /// <summary>
    /// Returns array of objects of the current type
    /// </summary>
    /// <returns>Array of objects.</returns>
    new CubeAliasGroup[] ToArray();

    /// <summary>
    /// Gets an <see cref="IEnumerator{T}"/> typed object that can be used to iterate
    /// through all objects in the set.
    /// </summary>
    /// <returns></returns>
    new IEnumerator<CubeAliasGroup> GetEnumerator();
  }
}
