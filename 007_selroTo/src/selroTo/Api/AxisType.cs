namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represent the type of an axis - page, column or row.
  /// </summary>
  [ComVisible(false)]
  public enum AxisType
  {
    /// <summary>
    /// Axis representing the pages.
    /// </summary>
    Page = 0,

    /// <summary>
    /// Axis representing the columns.
    /// </summary>
    Column = 1,

    /// <summary>
    /// Axis representing the rows.
    /// </summary>
    Row = 2
  }
}
