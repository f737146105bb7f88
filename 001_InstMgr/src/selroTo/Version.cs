using System.Reflection;
using System.Runtime.CompilerServices;
using selroTo;

[assembly: AssemblyVersion("7.1.3.47")]

namespace selroTo
{
    // the version of the software (change the Build value for any and all builds)
    internal class Version
	{
        /// <summary>
        /// The parts are strings so they join into a compile-time constant; keep them matching the
        /// AssemblyVersion attribute.
        /// </summary>
        internal const System.String MAJOR = "7";
        internal const System.String MINOR = "1";
        internal const System.String BUILD = "3";

        /// <summary>
        /// Gives "7.1.3" from the parts above.
        /// </summary>
        internal const System.String MAJOR_MINOR_BUILD = MAJOR + "." + MINOR + "." + BUILD;
	}
}
