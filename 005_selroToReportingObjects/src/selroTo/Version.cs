/*
 * Joins the major, minor and build parts with dots into one compile-time constant, here 7.1.3.
 */
using System;

namespace selroTo
{
	internal class Version
	{
		internal const string MAJOR = "7";
		internal const string MINOR = "1";
		internal const string BUILD = "3";

		internal const string MAJOR_MINOR_BUILD = MAJOR + "." + MINOR + "." + BUILD;
	}
}
