using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Represents an enumerable array of servers
    /// </summary>
    [ComVisible(false)]
    public interface ServersArray : IArray<Server>, MetaArray
    {
        /// <summary>
        /// Gets the server at the given index
        /// </summary>
        new Server this[int index]
        {
            // The new modifier hides the inherited indexer so callers get a typed Server instead
            // of the base element type.
            get;
        }
        /// <summary>
        /// Gets the number of servers
        /// </summary>
        new int Count
        {
            // Redeclared with new so it is not ambiguous between IArray and MetaArray, both of
            // which are inherited.
            get;
        }
        /// <summary>
        /// Copies the servers to a new array
        /// </summary>
        new Server[] ToArray();
        /// <summary>
        /// Returns an enumerator over the servers
        /// </summary>
        new IEnumerator<Server> GetEnumerator();
    }
}
