namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// The users of a security group; a user is added by name.
  /// </summary>
  [ComVisible(false)]
  public interface SecurityGroupUsers : IRefMetaCollection<SecurityGroupUser>, INotifyCollection<SecurityGroupUsersArray>
  {
  }
}
