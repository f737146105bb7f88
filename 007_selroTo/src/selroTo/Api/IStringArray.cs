namespace selroTo.Api
{
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Read-only list of strings, also seen by COM as <see cref="obneDor.StringArray"/>.
  /// </summary>
  [ComVisible(false)]
  public interface IStringArray : IArray<string>, obneDor.StringArray
  {
    /// <summary>
    /// These members restate the ones of both bases, so callers do not hit ambiguous calls.
    /// </summary>
    new string this[int index] { get; }
    new int Count { get; }
    new int IndexOf(string item);
    new bool Contains(string item);
    new IEnumerator<string> GetEnumerator();
  }
}
