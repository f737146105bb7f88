/*
 * Lists the slices of one cube. The server returns slices for the whole database; that list is
 * fetched once and cached. Each load keeps only the slices whose cube id matches this cube and
 * attaches the cube to them. Add and the RemoveAt overloads call the server, and Reset drops the
 * cache so the next load fetches again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
  /// <summary>
  /// Summary description for Slices.
  /// </summary>
  internal class Slices : ResettableMetaCollection<Api.Slice, Slice, SlicesArray>, selroTo.Api.Slices
  {
    DBCube m_cube;

    public Slices(DBCube cube)
      : base(cube.Connection)
    {
      m_cube = cube;
    }

    /// <summary>
    /// The database's slices, filled once and filtered for this cube.
    /// </summary>
    private System.Collections.Generic.ICollection<Slice> allSlices = null;

    protected override System.Collections.Generic.ICollection<Slice> LoadObjectsMeta()
    {
      this.LoadSlices();

      List<Slice> filtered = new List<Slice>();
      foreach (Slice slice in this.allSlices)
      {
        if (m_cube.InternalId == slice.CubeId)
        {
          // The ids match, so the Cube setter accepts this cube; the assignment only takes effect
          // the first time.
          slice.Cube = m_cube;
          filtered.Add(slice);
        }
      }
      return filtered;
    }

    protected override Api.Slice CreateObject(Slice m)
    {
      return m;
    }

    #region ClickCube.Proxy.ProxyObjectsCollectionBase Members

    public override string ContainingElementKind
    {
      get { return Localization.SLICE; }
    }

    public override string TargetCollectionKind
    {
      get { return Localization.SLICES; }
    }
    #endregion

    #region IEditableProxyOjectsCollection Members

    public Api.Slice NewItem(string name)
    {
      // The new slice has no id and is not in the list; Add sends it to the server.
      return new Slice(m_cube, name);
    }

    #endregion

    /// <summary>
    /// Clears the cache, so the next load fetches from the server again.
    /// </summary>
    public override void Reset()
    {
      this.allSlices = null;
      base.Reset();
    }

    #region IEnumerable Members

    public IEnumerator GetEnumerator()
    {
      return base.GetEnumerator();
    }

    #endregion

    /// <summary>
    /// Only a slice without an id is sent to the server; one that already has an id is left as it
    /// is.
    /// </summary>
    public override void Add(Api.Slice item)
    {
      //First try to add a slice
      if (string.IsNullOrEmpty(item.Id))
      {
        try
        {
          ((selroToConnection)Connection).Proxy.Add<Slice, DBCube>((Slice)item, m_cube, uint.MaxValue, 0);
        }
        catch
        {
          throw;
        }
        ((ResettableObject)item).Reset();

        // An id is expected after the server add; if it is still empty, a garroRenException naming
        // the slice is thrown.
        if (string.IsNullOrEmpty(item.Id))
        {
          throw new garroRenException("exAddItemFailed", null, new object[] { item.Name });
        }
      }
    }

    public override void RemoveAt(int nIndex)
    {
      Slice i = (Slice) this.List[nIndex];

      ((selroToConnection)Connection).Proxy.Delete<Slice, DBCube>(i, m_cube);

      // Runs only after the server delete has returned, so a failing delete leaves the slice in
      // the list.
      base.RemoveAt(nIndex);
    }

    public override void RemoveAt(string id)
    {
      Api.Slice slice;
      // An unknown id does nothing.
      if (TryGetValue(id, out slice))
      {
        ((selroToConnection)Connection).Proxy.Delete<Slice, DBCube>((Slice)slice, m_cube);

        base.RemoveAt(id);
      }
    }

    private void LoadSlices()
    {
      if (this.allSlices == null)
      {
        // Stays cached until Reset sets it back to null.
        this.allSlices = ((selroToConnection)this.m_connection).Proxy.MetaObjects<Slice>(Slice.CreateReadCreator(m_connection));
      }
    }
  }
}
