/*
 * Builds the client-server version from the shared major.minor.build plus its own revision.
 */
namespace selroTo.ClientServer
{
    internal class Version
    {
        internal const System.String REVISION = "47";
        internal const System.String MAJOR_MINOR_BUILD_REVISION = selroTo.Version.MAJOR_MINOR_BUILD + "." + REVISION;
    }
}
