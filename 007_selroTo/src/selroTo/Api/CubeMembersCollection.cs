namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents an editable collection of cube members, for example the members chosen for an
  /// export.
  /// </summary>
  [ComVisible(false)]
  public interface CubeMembersCollection : ICollection<CubeMember>, IArray<CubeMember>, MetaCollection
  {
    /// <summary>
    /// These members restate the ones inherited from several base interfaces, so a single
    /// declaration serves all of them.
    /// </summary>
    new CubeMember this[int index] { get; set; }
    new int Count { get; }
  }
}
