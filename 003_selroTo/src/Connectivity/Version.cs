/*
 * Holds the full build version string and its revision number as constants.
 */
using System;

namespace selroTo.Connectivity
{
	class Version
	{
		internal const string REVISION = "49";
		internal const string MAJOR_MINOR_BUILD_REVISION = "7.1.3.49";
	}
}
