namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// This object represents a single coordinate within a cube - all
  /// cube dimension (width) must be specified by using one member
  /// for each dimension.
  /// </summary>
  [ComVisible(false)]
  public interface Coordinate : IArray<CubeMember>
  {
    /// <summary>
    /// Gets the cube encapsulated by this coordinate instance.
    /// </summary>
    Cube Cube { get; }

    /// <summary>
    /// Gets the collection of cube members. When used for mutation the array
    /// must be in exact order with the dimensions of the cube.
    /// </summary>
    /// <param name="index">The position of the cube member to return.</param>
    CubeMember this[int index] { get; set; }

    /// <summary>
    /// Sets the coordinate component for a specific cube dimension.
    /// </summary>    
    /// <param name="dim">The dimension.</param>
    /// <param name="memberNameOrAlias">The member name or alias.</param> 
    void Resolve(CubeDimension dim, string memberNameOrAlias);

    /// <summary>
    /// Tries to sets the coordinate component for a specific cube dimension.
    /// </summary>   
    /// <param name="dim">The dimension.</param>
    /// <param name="memberNameOrAlias">The member name or alias.</param> 
    /// <returns>True if operation succeded, otherwise false.</returns>
    bool TryResolve(CubeDimension dim, string memberNameOrAlias);

    /// <summary>
    /// Clears all members currently assigned to the coordinate.
    /// </summary>
    void Clear();
  }
}
