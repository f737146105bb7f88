/*
 * Holds the major, minor and build numbers as constants and joins them with dots into one
 * compile-time string.
 */
namespace selroTo
{
  using System;

  using Core = selroTo.Connectivity;

  /// <summary>
  /// Exposes version information.
  /// </summary>
  class Version
  {
    internal const string MAJOR = "7";
    internal const string MINOR = "1";
    internal const string BUILD = "3";
    internal const string MAJOR_MINOR_BUILD = MAJOR + "." + MINOR + "." + BUILD;
  }
}
