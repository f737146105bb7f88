namespace selroTo.Api
{
  using System.Collections.Generic;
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
    new int IndexOf(string item);
    new bool Contains(string item);
    new IEnumerator<string> GetEnumerator();
    new void Add(string item);
    new bool Remove(string item);
    new void RemoveAt(int index);
    new void Clear();
  }
}
