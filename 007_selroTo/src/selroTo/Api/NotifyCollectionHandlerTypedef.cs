/*
 * Typed form of NotifyCollectionHandler that receives the specific MetaArray subtype of the items
 * added or removed.
 */
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    [ComVisible(false)]
    public delegate void NotifyCollectionHandler<ARRAY>(ARRAY items)
        where ARRAY : MetaArray;
}
