namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Untyped snapshot of meta objects, the base of every typed array and of the collection
  /// events; it is also the COM view of the array.
  /// </summary>
  [ComVisible(false)]
  public interface MetaArray : IArray<Meta>, obneDor.MetaArray
  {
  }
}
