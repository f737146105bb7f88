/*
 * Typed read-only array of properties, passed to the add and delete handlers of Properties; the
 * members marked new hide the inherited ones with Property-typed versions.
 */
namespace selroTo.Api
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for IPropertiesArray.
    /// </summary>
    [ComVisible(false)]
    public interface PropertiesArray : MetaArray, IArray<Property>
    {
        new Property this[int index]
        { get;}

        new int Count
        { get;}

        new Property[] ToArray();

        new IEnumerator<Property> GetEnumerator();
    }
}
