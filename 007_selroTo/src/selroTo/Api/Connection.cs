namespace selroTo.Api
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represent the connection with the selroTo server
  /// </summary>
  [ComVisible(false)]
  public interface Connection : IDisposable
  {
    /// <summary>
    /// Establishes the connection.
    /// </summary>
    void Connect();

    /// <summary>
    /// Closes the connection it there is an established connection.
    /// </summary>
    void Disconnect();

    /// <summary>
    /// Identifies the server, database and user of this connection.
    /// </summary>
    string HostName { get; }
    string DatabaseName { get; }
    string UserName { get; }
    Provider Provider { get; }
    /// <summary>
    /// Connects only when there is no established connection.
    /// </summary>
    void EnsureConnect();
  }
}
