namespace selroTo.Api
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Cube members referenced from elsewhere, such as the roots of a cube dimension, the children
  /// of a cube member or the members of a cube subset. It is also the database-level
  /// <see cref="ReferencedMembers"/> of the same members.
  /// </summary>
  [ComVisible(false)]
  public interface ReferencedCubeMembers : IRefMetaCollection<CubeMember>, IObjectResolve<CubeMember>, INotifyCollection<CubeMembersArray>, ReferencedMembers
  {
    /// <summary>
    /// These members restate the ones inherited from both the cube and the database bases, so
    /// callers do not hit ambiguous calls.
    /// </summary>
    new int Count { get; }
    new CubeMember this[int index] { get; }
    new IList<CubeMember> List { get; }
    new IEnumerator<CubeMember> GetEnumerator();
    new CubeMember Resolve(String idExpression);
  }
}
