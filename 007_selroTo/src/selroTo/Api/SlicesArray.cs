using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Represents an enumerable array of slices
    /// </summary>
    [ComVisible(false)]
    public interface SlicesArray : IArray<Slice>, MetaArray
    {
        /// <summary>
        /// Gets the slice at the given index
        /// </summary>
        new Slice this[int index]
        {
            // Typed indexer that hides the inherited one, so callers get a Slice without casting.
            get;
        }
        /// <summary>
        /// Gets the number of slices
        /// </summary>
        new int Count
        {
            // Redeclared with new so that Count is not ambiguous between the two base interfaces.
            get;
        }
        /// <summary>
        /// Copies the slices to a new array
        /// </summary>
        new Slice[] ToArray();
        /// <summary>
        /// Returns an enumerator over the slices
        /// </summary>
        new IEnumerator<Slice> GetEnumerator();
    }
}
