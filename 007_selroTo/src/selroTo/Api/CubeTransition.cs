namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represent cube transition parameters.
  /// </summary>
  [ComVisible(false)]
  public interface CubeTransition
  {
    /// <summary>
    /// Gets or sets the transfer method to use when transition data.
    /// </summary>
    TransferMethod TransferMethod { get; set; }
    
    /// <summary>
    /// Gets or sets value indicating whether zero values are to
    /// be skipped or not.
    /// </summary>
    bool SkipZeros { get; set; }

    /// <summary>
    /// Gets or sets value indicating whether aggregated values are to
    /// be skipped or not.
    /// </summary>
    bool SkipAggregates { get; set; }

    /// <summary>
    /// Gets or sets value indicating whether calculated values are to
    /// be skipped or not.
    /// </summary>
    bool SkipCalculated { get; set; }

    /// <summary>
    /// Gets or sets the formula to use when transitioning the data.
    /// </summary>
    string TransformationFormula { get; set; }
  }
}
