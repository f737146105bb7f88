namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represent an axis in a multi-dimensional cube.
  /// </summary>
  [ComVisible(false)]
  public interface Axis : Meta, INotifyObject
  {
    /// <summary>
    /// Gets the slice that owns this object.
    /// </summary>
    Slice Slice { get; }

    /// <summary>
    /// Gets dimensions in this axis.
    /// </summary>
    SliceDimensions Dimensions { get; }

    /// <summary>
    /// Gets or sets value indicating whether empty rows, tuples or pages
    /// should be hidden from the view.
    /// </summary>
    bool HideEmptyEntries { get; set; }

    /// <summary>
    /// Gets or sets the constraint expression to limit the data loaded
    /// on the axis.
    /// </summary>
    string ConstraintExpression { get; set; }
  }
}
