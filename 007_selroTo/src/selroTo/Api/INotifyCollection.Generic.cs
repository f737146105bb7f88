/*
 * Re-declares OnAdd and OnDelete with new, so handlers receive the typed array of the collection
 * rather than a plain MetaArray.
 */
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    [ComVisible(false)]
    public interface INotifyCollection<ARRAY> : INotifyCollection
        where ARRAY : MetaArray
    {
        new event NotifyCollectionHandler<ARRAY> OnAdd;

        new event NotifyCollectionHandler<ARRAY> OnDelete;
    }
}
