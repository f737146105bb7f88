/*
 * Defines major, minor and build numbers, joined with dots as "7.1.3".
 */
namespace selroTo
{
    class Version
    {
        internal const string MAJOR = "7";
        internal const string MINOR = "1";
        internal const string BUILD = "3";

        internal const string MAJOR_MINOR_BUILD = MAJOR + "." + MINOR + "." + BUILD; //Public

    }
}
