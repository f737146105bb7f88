using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Represents an enumerable array of subsets
    /// </summary>
    [ComVisible(false)]
    public interface SubsetsArray : IArray<Subset>, MetaArray
    {
        /// <summary>
        /// Gets the subset at the given index
        /// </summary>
        new Subset this[int index]
        {
            // Typed indexer that hides the inherited one, so callers get a Subset without casting.
            get;
        }
        /// <summary>
        /// Gets the number of subsets
        /// </summary>
        new int Count
        {
            // Redeclared with new so that Count is not ambiguous between the two base interfaces.
            get;
        }
        /// <summary>
        /// Copies the subsets to a new array
        /// </summary>
        new Subset[] ToArray();
        /// <summary>
        /// Returns an enumerator over the subsets
        /// </summary>
        new IEnumerator<Subset> GetEnumerator();
    }
}
