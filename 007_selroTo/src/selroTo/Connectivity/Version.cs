/*
 * Extends the shared major.minor.build string with a revision, giving the full four-part version.
 */
namespace selroTo.Connectivity
{
  using System;

  /// <summary>
  /// Exposes version information.
  /// </summary>
  class Version
  {
    internal const string REVISION = "49";
    internal const string MAJOR_MINOR_BUILD_REVISION = selroTo.Version.MAJOR_MINOR_BUILD + "." + REVISION;
  }
}
