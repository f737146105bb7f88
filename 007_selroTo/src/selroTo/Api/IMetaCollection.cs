/*
 * Read side of the meta collections, holding Meta elements found by position or string id.
 * TryGetValue reports success through a bool, and ItemEx also returns the position through its out
 * parameter. GetValues maps a list of ids to items, and CopyTo fills a list the caller supplies.
 */
namespace selroTo.Api
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Summary description for IMetaCollection.
    /// </summary>
    [ComVisible(false)]
    public interface IMetaCollection<T>: IEnumerable<T> where T : Meta
    {
        int Count
        { get;}

        T this[int index]
        { get;}

        T this[String id]
        { get;}

        IList<T> List { get; }

        bool TryGetValue(String id, out T t);
 
        IList<T> GetValues(IList<String> ids);

        T ItemEx(String id, out int idx);

        int IndexOf(String id);

        int IndexOf(T t);

        bool Contains(String id);

        bool Contains(T t);

        void CopyTo(IList<T> dst);
    }
}
