namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Read-only list of the operations pending or running on a server.
  /// </summary>
  [ComVisible(false)]
  public interface OperationsArray : IArray<Operation>
  {
  }
}
