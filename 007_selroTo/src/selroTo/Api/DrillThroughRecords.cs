namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Read-only list of the drill-through records of a requested point.
  /// </summary>
  [ComVisible(false)]
  public interface DrillThroughRecords : IArray<DrillThroughRecord>
  {
  }
}
