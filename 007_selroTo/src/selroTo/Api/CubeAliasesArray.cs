namespace selroTo.Api
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represent an indexed set of cube aliases.
  /// </summary>
  [ComVisible(false)]
  public interface CubeAliasesArray : IArray<CubeAlias>, MetaArray, AliasesArray
  {
    /// <summary>
    /// Gets the cube alias found at a specified location.
    /// </summary>
    new CubeAlias this[int index] { get; }

    /// <summary>
    /// Gets the number of cube aliases in the set.
    /// </summary>
    new int Count { get; }

    /// <summary>
    /// Returns array with cube aliases.
    /// </summary>
    /// <returns>Array of cube aliases.</returns>
    new CubeAlias[] ToArray();

    /// <summary>
    /// Gets an <see cref="IEnumerator{T}"/> typed object that can be used to iterate
    /// through all cube aliases in the set.
    /// </summary>
    /// <returns></returns>
    new IEnumerator<CubeAlias> GetEnumerator();
  }
}
