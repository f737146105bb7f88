/*
 * Holds the client-server revision and full four-part version string.
 */
namespace selroTo.ClientServer
{
	internal class Version
	{
		internal const string REVISION = "47";
		internal const string MAJOR_MINOR_BUILD_REVISION = "7.1.3.47";
	}
}
