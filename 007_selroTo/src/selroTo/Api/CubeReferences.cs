namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Editable list of the cubes a rebuild touches.
  /// </summary>
  [ComVisible(false)]
  public interface CubeReferences : ICollection<Cube>
  {
  }
}
