namespace selroTo.Api
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents dimension of a cube.
  /// </summary>
  [ComVisible(false)]
  public interface CubeDimension : Dimension
  {
    /// <summary>
    /// Gets the collection of members contained in this dimension.
    /// </summary>
    new CubeMembers Members { get; }

    /// <summary>
    /// Gets the collection of root members for this dimension.
    /// </summary>
    ReferencedCubeMembers Roots { get; }

    /// <summary>
    /// Gets the custom subsets for this dimension.
    /// </summary>
    new CubeSubsets Subsets { get; }

    /// <summary>
    /// Gets the property groups for this dimension.
    /// </summary>
    new CubePropertyGroups PropertyGroups { get; }

    /// <summary>
    /// Gets the alias groups created for this dimension.
    /// </summary>
    new CubeAliasGroups AliasGroups { get; }

    /// <summary>
    /// Gets the cube that this dimension belongs to.
    /// </summary>
    Cube Cube { get; }

    /// <summary>
    /// Method return array of members from the current subset that match the specified level
    /// </summary>
    /// <param name="level">Level on which to filter the result.</param>
    /// <returns>Array of cube members where each memmber is with the specified <paramref name=" level"/></returns>
    /// <remarks>
    /// This method should be used with extra causcion since it calculates all levels when
    /// is called with <paramref name="level"/> param. If you want to filter only certain level
    /// this method will take more time to return the final result than the equilvanet method
    /// working on the <see cref="CubeMembers"/> collection.
    /// </remarks>
    CubeMembersArray FindMembersByLevel(int level);
  }
}
