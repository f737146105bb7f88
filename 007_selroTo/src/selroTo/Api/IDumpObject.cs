using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace selroTo.Api
{
    /// <summary>
    /// Defines a method to dump the object state to a writer.
    /// </summary>
    [ComVisible(false)]
    public interface IDumpObject
    {
        /// <summary>
        /// Writes the state to the writer, with the level setting how deep the dump goes.
        /// </summary>
        void Dump(IDumpWriter dumpWriter, CacheLevel level);
    }
}
