/*
 * Mutable form of IArray<T> in this namespace, separate from the framework ICollection<T>. The
 * indexer gains a setter, and items can be added, removed by item or index, or cleared; Remove
 * returns a bool.
 */
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace selroTo.Api
{
    [ComVisible(false)]
    public interface ICollection<T> : IArray<T>
    {
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "return")]
        T this[int index]
        {
            get; set;
        }

        void RemoveAt(int index);

        void Add(T item);
      
        void Clear();

        bool Remove(T item);
    }
}
