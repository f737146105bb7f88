namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Read-only list of the points a drill-through was asked for.
  /// </summary>
  [ComVisible(false)]
  public interface RequestedPoints : IArray<RequestedPoint>
  {
  }
}
