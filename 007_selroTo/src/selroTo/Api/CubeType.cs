namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represent a well-known type of a cube.
  /// </summary>
  [ComVisible(false)]
  public enum CubeType
  {
    /// <summary>
    /// Cube that can hold any type of data-alphanumeric data as well as numeric data.
    /// </summary>
    AlphaNumeric = 0,

    /// <summary>
    /// Cube that is specialized for holding only numeric data. This type of cube
    /// is suitable for hosting large volume of data that are only numeric.
    /// </summary>
    NumericOnly = 1
  }
}
