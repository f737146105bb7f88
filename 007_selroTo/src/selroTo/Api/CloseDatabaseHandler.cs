namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represent a delegate that is called whenever a database is disconnected.
  /// </summary>
  /// <param name="db">The disconnected database.</param>
  /// <param name="isDisconnected">Indicates whether the disconnection was intentional
  /// or due to connection loss with the server due to network outage or server crash.</param>
  [ComVisible(false)]
  public delegate void CloseDatabaseHandler(Database db, bool isDisconnected);
}
