/*
 * Typed read-only array of dimensions, passed to Dimensions add and delete handlers; new gives
 * Dimension-typed indexer, count, copy and enumerator.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    [ComVisible(false)]
    public interface DimensionsArray : MetaArray, IArray<Dimension>
    {
        new Dimension this[int index]
        { get;}

        new int Count
        { get;}

        new Dimension[] ToArray();

        new IEnumerator<Dimension> GetEnumerator();
    }
}
