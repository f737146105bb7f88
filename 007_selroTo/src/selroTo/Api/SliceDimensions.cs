namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// The dimensions of a slice axis or of its slicing condition; a dimension is added by name.
  /// </summary>
  [ComVisible(false)]
  public interface SliceDimensions : IRefMetaCollection<SliceDimension>, INotifyCollection<SliceDimensionsArray>
  {
  }
}
