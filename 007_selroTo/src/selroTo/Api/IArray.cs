/*
 * Read-only indexed sequence with count, copy to array and item lookup. The typed array interfaces
 * and this namespace's ICollection<T> extend it.
 */
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace selroTo.Api
{
    [ComVisible(false)]
    public interface IArray<T> : IEnumerable<T>
    {
        T this[int index]
        { get;}

        int Count
        { get;}

        T[] ToArray();

        int IndexOf(T item);

        bool Contains(T item);
    }
}
