namespace selroTo.Api
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents collection of coordinates. This object is needed for bulk updating and
  /// reading facts from coordinates.
  /// </summary>
  [ComVisible(false)]
  public interface Coordinates : ICollection<Coordinate>
  {
    /// <summary>
    /// Creates a new instance of parameter object that represents a coordinate.
    /// </summary>
    /// <returns>An instance of the coordinate object.</returns>
    Coordinate NewItem();

    /// <summary>
    /// Creates a new instance of parameter object that represents a coordinate. The string
    /// array must hold member names for all dimensions in the cube that owns this collection.
    /// The members are used to resolve the coordinate position.
    /// </summary>
    /// <param name="memberNames">Array with instances of type <see cref="Member"/></param>
    /// <param name="tryResolve">True if the method expect member identifiers, false if member
    /// names are expected.</param>
    /// <returns>An instance of the coordinate object.</returns>
    Coordinate NewItem(string[] memberNames, bool tryResolve);
  }
}
