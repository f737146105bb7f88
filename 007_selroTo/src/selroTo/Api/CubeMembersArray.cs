namespace selroTo.Api
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents indexed (ordered) set of cube members.
  /// </summary>
  [ComVisible(false)]
  public interface CubeMembersArray : MetaArray, IArray<CubeMember>
  {
    /// <summary>
    /// Gets the cube member at the specified location in the set.
    /// </summary>
    new CubeMember this[int index] { get; }

    /// <summary>
    /// Gets the number of cube members contained in this set.
    /// </summary>
    new int Count { get; }

    /// <summary>
    /// Returns array with all cube members contained in this set.
    /// </summary>
    /// <returns>Array of cube members.</returns>
    new CubeMember[] ToArray();

    /// <summary>
    /// Gets an <see cref="IEnumerator{T}"/> typed object that can be used to iterate
    /// through all cube members contained in this set.
    /// </summary>
    /// <returns></returns>
    new IEnumerator<CubeMember> GetEnumerator();
  }
}
