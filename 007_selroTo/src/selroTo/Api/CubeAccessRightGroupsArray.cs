namespace selroTo.Api
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Typed indexed view; the new members hide the untyped ones inherited from MetaArray.
  /// </summary>
  [ComVisible(false)]
  public interface CubeAccessRightGroupsArray : IArray<CubeAccessRightGroup>, MetaArray
  {
    /// <summary>
    /// Gets the object found at a specified location.
    /// </summary>
    new CubeAccessRightGroup this[int index] { get; }

    /// <summary>
    /// Gets the number of objects in the set.
    /// </summary>
    new int Count { get; }

    /// <summary>
    /// Returns array of objects of the current type
    /// </summary>
    /// <returns>Array of objects.</returns>
    new CubeAccessRightGroup[] ToArray();

    /// <summary>
    /// Gets an <see cref="IEnumerator{T}"/> typed object that can be used to iterate
    /// through all objects in the set.
    /// </summary>
    /// <returns></returns>
    new IEnumerator<CubeAccessRightGroup> GetEnumerator();
  }
}
