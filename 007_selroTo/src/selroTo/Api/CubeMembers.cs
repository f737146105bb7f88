namespace selroTo.Api
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The members of a cube dimension. It is also the database-level <see cref="Members"/> of the
  /// same members.
  /// </summary>
  [ComVisible(false)]
  public interface CubeMembers : IEditableMetaCollection<CubeMember>, IObjectResolve<CubeMember>, INotifyCollection<CubeMembersArray>, Members
  {
    /// <summary>
    /// These members restate the ones inherited from both the cube and the database bases, so
    /// callers do not hit ambiguous calls.
    /// </summary>
    new int Count { get; }
    new CubeMember this[int index] { get; }
    new CubeMember this[String id] { get; }
    new IList<CubeMember> List { get; }
    new bool Contains(String id);
    new IEnumerator<CubeMember> GetEnumerator();
    new CubeMember Resolve(String idExpression);
  }
}
