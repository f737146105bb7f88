/*
 * Exposes a slice's two axes as a collection. On first load it builds a Column axis and then a Row
 * axis, seeded with the hide-empty flags and constraint expressions given to the constructor. The
 * internal getters read those settings back from the axis objects, so values changed on an axis
 * after loading are the ones Slice.Write serializes.
 */
using System.Collections.Generic;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Summary description for Axes.
	/// </summary>
  internal class Axes : ResettableMetaCollection<Api.Axis, Axis, Api.AxesArray>, selroTo.Api.Axes
  {
    Slice m_slice;
    bool m_hideRow;
    string m_rowConstraint;
    bool m_hideCol;
    string m_colConstraint;

    /// <summary>
    /// Used for new slices: both axes start with entries shown and an empty constraint.
    /// </summary>
    public Axes(Slice slice)
      : this(slice, false, string.Empty, false, string.Empty)
    {
      this.m_slice = slice;
    }

    /// <summary>
    /// Used after Slice.Read. These values only seed the axes that LoadObjectsMeta builds and are
    /// not read again afterwards.
    /// </summary>
    public Axes(Slice slice, bool hideRow, string rowConstraint, bool hideCol, string colConstraint)
      : base(slice.Connection)
    {
      this.m_slice = slice;
      this.m_hideRow = hideRow;
      this.m_rowConstraint = rowConstraint;
      this.m_hideCol = hideCol;
      this.m_colConstraint = colConstraint;
    }

    #region ProxyObjectsCollection Members

    /// <summary>
    /// The order is fixed: Column first, then Row.
    /// </summary>
    protected override System.Collections.Generic.ICollection<Axis> LoadObjectsMeta()
    {
      return new Axis[] {
        new Axis(this.m_slice, selroTo.Api.AxisType.Column, this.m_hideCol, m_colConstraint),
        new Axis(this.m_slice, selroTo.Api.AxisType.Row, this.m_hideRow, m_rowConstraint) 
       };
    }

    /// <summary>
    /// The loaded Axis objects are returned as they are; no separate proxy is built.
    /// </summary>
    protected override Api.Axis CreateObject(Axis m)
    {
      return m;
    }

    #endregion

    public override string ContainingElementKind
    {
      get { return Localization.AXIS; }
    }

    public override string TargetCollectionKind
    {
      get { return Localization.AXES; }
    }

    /// <summary>
    /// Read by Slice.Write, from the Axis objects, so changes made on them are written.
    /// </summary>
    internal bool HideRow
    {
      get
      {
        // The key is the axis type's name, which is also the id each Axis is given in its
        // constructor.
        return this[selroTo.Api.AxisType.Row.ToString()].HideEmptyEntries;
      }
    }

    internal string RowConstraint
    {
      get
      {
        return this[selroTo.Api.AxisType.Row.ToString()].ConstraintExpression;
      }
    }

    internal bool HideCol
    {
      get
      {
        return this[selroTo.Api.AxisType.Column.ToString()].HideEmptyEntries;
      }
    }

    internal string ColConstraint
    {
      get
      {
        return this[selroTo.Api.AxisType.Column.ToString()].ConstraintExpression;
      }
    }
  }
}
