namespace selroTo.Api
{
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represent an indexed set of subsets.
  /// </summary>
  [ComVisible(false)]
  public interface CubeSubsetsArray : MetaArray, IArray<CubeSubset>
  {
    /// <summary>
    /// Gets the subset assigned to a specific dimension.
    /// </summary>
    new CubeSubset this[int index] { get; }

    /// <summary>
    /// Gets the number of items in this collection.
    /// </summary>
    new int Count { get; }

    /// <summary>
    /// Gets the content of the collection in an array.
    /// </summary>
    /// <returns>An instance of an array of type <see cref="Subset"/>.</returns>
    new CubeSubset[] ToArray();

    /// <summary>
    /// Gets an <see cref="IEnumerator{T}"/> typed object that can be used to iterate
    /// through all subsets in the set.
    /// </summary>
    /// <returns></returns>
    new IEnumerator<CubeSubset> GetEnumerator();
  }
}
