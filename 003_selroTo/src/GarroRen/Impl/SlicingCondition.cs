/*
 * Represents the page condition of a slice. It holds the slice and a SliceDimensions set for the
 * page axis, and marking it modified also refreshes the slice's timestamp.
 */
using System;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
  internal class SlicingCondition : ResettableObject, selroTo.Api.SlicingCondition
  {
    #region private members

    private Slice m_slice;

    private SliceDimensions m_dimensions;

    #endregion
    #region public members

    public Slice Slice
    {
      get
      {
        return this.m_slice;
      }
    }

    public SliceDimensions Dimensions
    {
      get
      {
        return this.m_dimensions;
      }
    }

    #endregion

    /// <summary>
    /// Uses the slice's id at the moment of construction. A slice read from the server gets a new
    /// condition from its Cube setter once its id is known.
    /// </summary>
    public SlicingCondition(Slice slice)
      : base(slice.Connection, MetaType.ProgramObject)
    {
      // The id and name include slice.Id, so each condition gets its own id and name.
      m_strId = m_strName = String.Format("page condition {0}", slice.Id);
      this.m_slice = slice;
      // The page dimensions are kept separately from the dimensions of the row and column axes.
      m_dimensions = new SliceDimensions(slice, AxisType.Page);
    }

    public override void Dump(IDumpWriter dumpWriter, string offset)
    {
      dumpWriter.Write(offset);
      dumpWriter.WriteLine("Dump not implemented");
    }

    /// <summary>
    /// Nothing is reloaded; the condition stays as it is.
    /// </summary>
    public override void Reset()
    {
    }

    public override bool IsModified
    {
      get
      {
        return m_nIsModified;
      }
      set
      {
        m_nIsModified = value;
        if (m_nIsModified)
        {
          UpdateTimestamp();
          m_slice.UpdateTimestamp();
        }
      }
    }
    #region SlicingCondition Members

    selroTo.Api.SliceDimensions selroTo.Api.SlicingCondition.Dimensions
    {
      get { return this.Dimensions; }
    }

    selroTo.Api.Slice selroTo.Api.SlicingCondition.Slice
    {
      get { return this.Slice; }
    }

    #endregion
  }
}
