/*
 * Holds the shared major, minor and build numbers, joined with dots into "7.1.3" at compile time.
 */
using System;

namespace selroTo
{
    class Version
    {
        internal const String MAJOR = "7";
        internal const String MINOR = "1";
        internal const String BUILD = "3";

        internal const String MAJOR_MINOR_BUILD = MAJOR + "." + MINOR + "." + BUILD;
    }
}
