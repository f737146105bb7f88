namespace selroTo.Api
{
  using System.Collections;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Client-side list of meta objects kept in order and keyed by id. Ids are compared through
  /// <see cref="Comparer.Instance"/>, so a lookup ignores case; an id may be held only once.
  /// </summary>
  [ComVisible(false)]
  public class MetaCollection<T> : IMetaCollection<T> where T : class, Meta
  {
    /// <summary>
    /// Map entry: the object and its position in <see cref="m_list"/>.
    /// </summary>
    protected class Tag
    {
      public T obj;
      public int idx;

      public Tag(T obj, int idx)
      {
        this.obj = obj;
        this.idx = idx;
      }
    }

    /// <summary>
    /// Id to entry; every change to m_list has to keep the positions here in step.
    /// </summary>
    protected Dictionary<string, Tag> m_map = new Dictionary<string, Tag>(Comparer.Instance);

    /// <summary>
    /// The objects, in order.
    /// </summary>
    protected List<T> m_list = new List<T>();

    #region Constructor

    public MetaCollection()
    {
    }

    public MetaCollection(IEnumerable<T> collection)
    {
      foreach (T t in collection)
        Add(t);
    }

    #endregion

    #region IMetaCollection<T> Members

    public int Count
    {
      get { return m_list.Count; }
    }

    public T this[int index]
    {
      get { return m_list[index]; }
    }

    /// <summary>
    /// Throws KeyNotFoundException for an unknown id.
    /// </summary>
    public T this[string id]
    {
      get { return m_map[id].obj; }
    }

    /// <summary>
    /// A copy, so changing it leaves this collection alone.
    /// </summary>
    public IList<T> List
    {
      get { return new List<T>(m_list); }
    }

    public bool TryGetValue(string id, out T t)
    {
      Tag tag;
      t = m_map.TryGetValue(id, out tag) ? tag.obj : null;
      return t != null;
    }

    /// <summary>
    /// In the order of the ids; an unknown id gives null at its place.
    /// </summary>
    public IList<T> GetValues(IList<string> ids)
    {
      List<T> items = new List<T>(ids.Count);
      T t;
      foreach (string id in ids)
      {
        TryGetValue(id, out t);
        items.Add(t);
      }
      return items;
    }

    /// <summary>
    /// Throws KeyNotFoundException for an unknown id.
    /// </summary>
    public T ItemEx(string id, out int idx)
    {
      Tag tag = m_map[id];
      idx = tag.idx;
      return tag.obj;
    }

    public int IndexOf(string id)
    {
      Tag tag;
      return m_map.TryGetValue(id, out tag) ? tag.idx : -1;
    }

    /// <summary>
    /// Another object carrying the same id is not found.
    /// </summary>
    public int IndexOf(T t)
    {
      Tag tag;
      if (t != null && m_map.TryGetValue(t.Id, out tag) && tag.obj.Equals(t))
        return tag.idx;
      return -1;
    }

    public bool Contains(string id)
    {
      return m_map.ContainsKey(id);
    }

    public bool Contains(T t)
    {
      return IndexOf(t) != -1;
    }

    public void CopyTo(IList<T> dst)
    {
      dst.Clear();
      foreach (T t in m_list)
        dst.Add(t);
    }

    public IEnumerator<T> GetEnumerator()
    {
      return m_list.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    #endregion

    #region Editing

    /// <summary>
    /// Appends the item; an id already held throws ArgumentException.
    /// </summary>
    public virtual void Add(T item)
    {
      Insert(m_list.Count, item);
    }

    /// <summary>
    /// Inserts at a position, moving later items down; an id already held throws
    /// ArgumentException.
    /// </summary>
    public void Insert(int index, T item)
    {
      m_map.Add(item.Id, new Tag(item, index));
      m_list.Insert(index, item);
      for (int i = index + 1; i < m_list.Count; i++)
        m_map[m_list[i].Id].idx = i;
    }

    /// <summary>
    /// Returns false when the item is absent.
    /// </summary>
    public bool Remove(T item)
    {
      int index = IndexOf(item);
      if (index == -1)
        return false;
      RemoveAt(index);
      return true;
    }

    public void RemoveAt(int index)
    {
      m_map.Remove(m_list[index].Id);
      m_list.RemoveAt(index);
      for (int i = index; i < m_list.Count; i++)
        m_map[m_list[i].Id].idx = i;
    }

    public void Clear()
    {
      m_map.Clear();
      m_list.Clear();
    }

    #endregion
  }
}
