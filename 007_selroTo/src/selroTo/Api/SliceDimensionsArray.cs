using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Represents an enumerable array of slice dimensions
    /// </summary>
    [ComVisible(false)]
    public interface SliceDimensionsArray : IArray<SliceDimension>, MetaArray
    {
        /// <summary>
        /// Gets the slice dimension at the given index
        /// </summary>
        new SliceDimension this[int index]
        {
            // Hides the inherited indexer with new so elements come back as SliceDimension.
            get;
        }
        /// <summary>
        /// Gets the number of slice dimensions
        /// </summary>
        new int Count
        {
            // Redeclared with new because IArray and MetaArray each declare Count.
            get;
        }
        /// <summary>
        /// Copies the slice dimensions to a new array
        /// </summary>
        new SliceDimension[] ToArray();
        /// <summary>
        /// Returns an enumerator over the slice dimensions
        /// </summary>
        new IEnumerator<SliceDimension> GetEnumerator();
    }
}
