/*
 * Typed read-only array of databases, handed to the OnAdd and OnDelete handlers of Databases; new
 * re-declares inherited members with Database types.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    [ComVisible(false)]
    public interface DatabasesArray : MetaArray, IArray<Database>
    {
        new Database this[int index]
        { get;}

        new int Count
        { get;}

        new Database[] ToArray();

        new IEnumerator<Database> GetEnumerator();
    }
}
