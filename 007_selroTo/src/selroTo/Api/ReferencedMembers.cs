namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Members referenced from elsewhere, such as the roots of a dimension, the children of a
  /// member or the members of a subset; items are added by name and can be found by id
  /// expression.
  /// </summary>
  [ComVisible(false)]
  public interface ReferencedMembers : IRefMetaCollection<Member>, IObjectResolve<Member>, INotifyCollection<MembersArray>
  {
  }
}
