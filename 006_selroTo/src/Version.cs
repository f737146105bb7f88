/*
 * Keeps the major, minor and build parts as string constants and joins them with dots into one
 * string.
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
