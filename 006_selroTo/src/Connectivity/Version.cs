/*
 * Holds the version string "7.1.3" joined with REVISION.
 */
using System;

namespace selroTo.Connectivity
{
	class Version
	{
		internal const string REVISION = "49";
		internal const string MAJOR_MINOR_BUILD_REVISION = "7.1.3" + "." + REVISION;

	}
}
