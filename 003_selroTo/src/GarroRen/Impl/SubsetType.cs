namespace selroTo.GarroRen.Impl
{
  /// <summary>
  /// Kind of a dimension subset, carried in the subset record as an Int32. The code names no kind;
  /// the value read is kept and written back unchanged.
  /// </summary>
  public enum SubsetType
  {
  }
}
