namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Read-only list of the user sessions of a server.
  /// </summary>
  [ComVisible(false)]
  public interface UserSessionsArray : IArray<UserSession>
  {
  }
}
