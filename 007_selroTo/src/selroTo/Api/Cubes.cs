namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents a collection of multidimensional cubes.
  /// </summary>
  [ComVisible(false)]
  public interface Cubes : IEditableMetaCollection<Cube>
  {
    /// <summary>
    /// Creates a new cube with the given name and type in the collection.
    /// </summary>
    /// <param name="name">The name of the cube to create.</param>
    /// <param name="type">The type of this cube.</param>
    /// <returns>A new cube with the given name.</returns>
    Cube NewItem(string name, CubeType type);

    /// <summary>
    /// Drops a given cube from the collection of <see cref="Database.Cubes" /> once and for all.
    /// </summary>
    /// <param name="identity">The name or identifier of the cube to remove.</param>
    /// <param name="deleteAllSlices">
    /// False if the operation should fail if cube has one or more
    /// attached slices. True if all slices should be dropped.
    /// </param>
    void Remove(object identity, bool deleteAllSlices);
  }
}
