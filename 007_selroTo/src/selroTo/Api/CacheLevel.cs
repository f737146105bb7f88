namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represent the cache levels used when reading data.
  /// </summary>
  [ComVisible(false)]
  public enum CacheLevel
  {
    /// <summary>
    /// The level 1 cache resides the backend database.
    /// </summary>
    Level_1 = 0,

    /// <summary>
    /// Level 2 cache resides in the selroTo server.
    /// </summary>
    Level_2 = 1,

    /// <summary>
    /// Check level 1, then level 2. If data are not there query the underlying backed data source.
    /// </summary>
    Joined = 2
  }
}
