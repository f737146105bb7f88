namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Read-only list of the user threads of a server.
  /// </summary>
  [ComVisible(false)]
  public interface UserThreadInfosArray : IArray<UserThreadInfo>
  {
  }
}
