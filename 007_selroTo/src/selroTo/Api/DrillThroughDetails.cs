namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Read-only list of the field and value pairs of one drill-through record.
  /// </summary>
  [ComVisible(false)]
  public interface DrillThroughDetails : IArray<DrillThroughDetail>
  {
  }
}
