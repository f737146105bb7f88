/*
 * Typed read-only array of fact security rules, passed to the add and delete handlers of
 * FactSecurities; new supplies FactSecurity-typed members in place of inherited ones.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Summary description for FactSecuritiesArray.
    /// </summary>
    [ComVisible(false)]
    public interface FactSecuritiesArray : MetaArray, IArray<FactSecurity>
    {
        new FactSecurity this[int index]
        { get;}

        new int Count
        { get;}

        new FactSecurity[] ToArray();

        new IEnumerator<FactSecurity> GetEnumerator();
    }
}
