/*
 * Typed read-only array of property groups, passed to the PropertyGroups add and delete handlers;
 * new hides inherited members with PropertyGroup-typed indexer, count, copy and enumerator.
 */
namespace selroTo.Api
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for IPropertyGroupsArray.
    /// </summary>
    [ComVisible(false)]
    public interface PropertyGroupsArray : MetaArray, IArray<PropertyGroup>
    {
        new PropertyGroup this[int index]
        { get;}

        new int Count
        { get;}

        new PropertyGroup[] ToArray();

        new IEnumerator<PropertyGroup> GetEnumerator();
    }
}
