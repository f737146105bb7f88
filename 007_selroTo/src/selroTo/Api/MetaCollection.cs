namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Untyped editable list of meta objects, the base of the typed collections such as
  /// <see cref="DimensionsCollection"/>.
  /// </summary>
  [ComVisible(false)]
  public interface MetaCollection : MetaArray, ICollection<Meta>
  {
  }
}
