/*
 * Adds edits to IMetaCollection<T>: add an item, remove by identity object, string id or position,
 * or clear. RemoveAt is overloaded on String and int, so the argument type picks the overload.
 */
namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for IEditableMetaCollection.
    /// </summary>
    [ComVisible(false)]
    public interface IEditableMetaCollection<T>: IMetaCollection<T>, ICollectionDescription where T : Meta
    {
        void Add(T item);

        void Remove(object identity);

        void RemoveAt(String id);

        void RemoveAt(int nIndex);

        void Clear();
    }
}
