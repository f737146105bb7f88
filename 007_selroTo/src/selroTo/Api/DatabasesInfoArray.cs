/*
 * Typed read-only array of DatabaseInfo entries, given to DatabasesInfo add and delete handlers;
 * the new members supply DatabaseInfo-typed versions.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    [ComVisible(false)]
    public interface DatabasesInfoArray : MetaArray, IArray<DatabaseInfo>
    {
        new DatabaseInfo this[int index]
        { get;}

        new int Count
        { get;}

        new DatabaseInfo[] ToArray();

        new IEnumerator<DatabaseInfo> GetEnumerator();
    }
}
