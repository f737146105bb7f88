/*
 * Holds the major, minor and build numbers and their combined string.
 */
namespace selroTo
{
	internal class Version
	{
		internal const string MAJOR = "7";
		internal const string MINOR = "1";
		internal const string BUILD = "3";
		internal const string MAJOR_MINOR_BUILD = "7.1.3";
	}
}
