namespace selroTo.Api
{
  using System.Collections;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Editable list of items by index, the base of the plain collections and arrays. Subclasses
  /// reach the items through <see cref="list"/> and may override Add and the indexer to check
  /// what they accept.
  /// </summary>
  [ComVisible(false)]
  public class Collection<T> : ICollection<T>
  {
    /// <summary>
    /// The items, in order.
    /// </summary>
    protected List<T> list;

    #region Constructor

    public Collection()
    {
      list = new List<T>();
    }

    public Collection(int capacity)
    {
      list = new List<T>(capacity);
    }

    public Collection(IEnumerable<T> collection)
    {
      list = new List<T>(collection);
    }

    #endregion

    #region ICollection<T> Members

    public virtual T this[int index]
    {
      get { return list[index]; }
      set { list[index] = value; }
    }

    public int Count
    {
      get { return list.Count; }
    }

    public virtual void Add(T item)
    {
      list.Add(item);
    }

    public bool Remove(T item)
    {
      return list.Remove(item);
    }

    public void RemoveAt(int index)
    {
      list.RemoveAt(index);
    }

    public void Clear()
    {
      list.Clear();
    }

    public int IndexOf(T item)
    {
      return list.IndexOf(item);
    }

    public bool Contains(T item)
    {
      return list.Contains(item);
    }

    /// <summary>
    /// Returns a copy, so changes to the returned array do not affect this collection.
    /// </summary>
    public T[] ToArray()
    {
      return list.ToArray();
    }

    public IEnumerator<T> GetEnumerator()
    {
      return list.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    #endregion
  }
}
