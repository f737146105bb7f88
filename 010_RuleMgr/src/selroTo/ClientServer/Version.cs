using System;

namespace selroTo.ClientServer
{
  internal class Version
  {
    internal const string REVISION  = "47";
    internal const string MAJOR_MINOR_BUILD_REVISION = selroTo.Version.MAJOR_MINOR_BUILD + "." + REVISION;
  }
}
