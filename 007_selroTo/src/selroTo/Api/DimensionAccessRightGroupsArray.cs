/*
 * Typed read-only array of dimension access-right entries, given to OnAdd and OnDelete handlers of
 * DimensionAccessRightGroups; new hides the inherited members with these typed versions.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    [ComVisible(false)]
    public interface DimensionAccessRightGroupsArray : MetaArray, IArray<DimensionAccessRightGroup>
    {
        new DimensionAccessRightGroup this[int index]
        { get;}

        new int Count
        { get;}

        new DimensionAccessRightGroup[] ToArray();

        new IEnumerator<DimensionAccessRightGroup> GetEnumerator();
    }
}
