namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Editable list of the members a dimension reference points at.
  /// </summary>
  [ComVisible(false)]
  public interface MembersReferences : ICollection<Member>
  {
  }
}
