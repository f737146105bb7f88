using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Represents an enumerable array of slice access right groups
    /// </summary>
    [ComVisible(false)]
    public interface SliceAccessRightGroupsArray : IArray<SliceAccessRightGroup>, MetaArray
    {
        /// <summary>
        /// Gets the access right at the given index
        /// </summary>
        new SliceAccessRightGroup this[int index]
        {
            // Hides the inherited indexer with new so elements come back as SliceAccessRightGroup
            // and not as the base element type.
            get;
        }
        /// <summary>
        /// Gets the number of access rights
        /// </summary>
        new int Count
        {
            // Redeclared with new because both IArray and MetaArray supply a Count, and a single
            // member avoids an ambiguous call.
            get;
        }
        /// <summary>
        /// Copies the access rights to a new array
        /// </summary>
        new SliceAccessRightGroup[] ToArray();
        /// <summary>
        /// Returns an enumerator over the access rights
        /// </summary>
        new IEnumerator<SliceAccessRightGroup> GetEnumerator();
    }
}
