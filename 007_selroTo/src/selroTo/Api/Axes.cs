namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// The axes of a slice.
  /// </summary>
  [ComVisible(false)]
  public interface Axes : IEditableMetaCollection<Axis>, INotifyCollection<AxesArray>
  {
  }
}
