/*
 * Holds one axis of a slice: its type, whether empty entries are hidden, a constraint expression
 * and the slice dimensions for that axis type. Marking it modified also refreshes the owning
 * slice's timestamp.
 */
using System;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Summary description for Axis.
	/// </summary>
  internal class Axis : ResettableObject, selroTo.Api.Axis
  {
    Slice			m_slice;
    selroTo.Api.AxisType		m_type;
    bool				m_hideEntries;
    string			m_constraintExpression;
    SliceDimensions	m_dimensions;

    #region ctors
    /// <summary>
    /// Starts with empty entries shown and an empty constraint expression.
    /// </summary>
    public Axis(Slice m_slice, selroTo.Api.AxisType type)
      : this(m_slice, type, false, string.Empty)
    {
    }

    /// <summary>
    /// The type's name serves as both id and name, and its numeric value serves as internal id. For
    /// example, the Row axis gets the id and name "Row".
    /// </summary>
    public Axis(Slice m_slice, selroTo.Api.AxisType type, bool hideEntries, string expression)
      : base(m_slice.Connection, type.ToString(), type.ToString(), (uint)type, MetaType.ProgramObject)
    {
      this.m_slice = m_slice;
      this.m_type = type;
      this.m_hideEntries = hideEntries;
      this.m_constraintExpression = expression;
      // Each axis gets its own SliceDimensions, tied to this slice and this axis type.
      this.m_dimensions = new SliceDimensions(this.m_slice, this.m_type);
    }
    #endregion


    #region ResettableObject Members

    public override bool IsModified
    {
      get
      {
        return m_nIsModified;
      }
      set
      {
        m_nIsModified = value;
        // Only setting the flag to true touches timestamps; clearing it leaves both timestamps as
        // they are.
        if (m_nIsModified)
        {
          UpdateTimestamp();
          m_slice.UpdateTimestamp();
        }
      }
    }

    public override void Dump(selroTo.Api.IDumpWriter dumpWriter, string offset)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public override void Reset()
    {
      throw new Exception("The method or operation is not implemented.");
    }
    #endregion
    public selroTo.Api.SliceDimensions Dimensions
    {
      get { return m_dimensions; }
    }

    public selroTo.Api.Slice Slice
    {
      get { return m_slice; }
    }

    public string ConstraintExpression
    {
      get { return this.m_constraintExpression; }
      set
      {
        // The comparison ignores case, so a value that differs only in letter case leaves the
        // stored expression unchanged. The setter does not set IsModified.
        if (string.Compare(this.m_constraintExpression, value, true) != 0)
        {
          this.m_constraintExpression = value;
        }
      }
    }

    public bool HideEmptyEntries
    {
      get { return this.m_hideEntries; }
      // Like ConstraintExpression, this only stores the value; IsModified is not set here.
      set
      {
        if (m_hideEntries != value)
        {
          this.m_hideEntries = value;
        }
      }
    }
  }
}
