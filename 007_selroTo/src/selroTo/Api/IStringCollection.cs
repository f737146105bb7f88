namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Editable list of strings, for example the fields asked for by a drill-through; COM sees it
  /// as <see cref="obneDor._StringCollection"/>.
  /// </summary>
  [ComVisible(false)]
  public interface IStringCollection : IStringArray, ICollection<string>, obneDor._StringCollection
  {
    /// <summary>
    /// These members restate the ones of the several bases, so callers do not hit ambiguous
    /// calls.
    /// </summary>
    new string this[int index] { get; set; }
    new int Count { get; }
  }
}
