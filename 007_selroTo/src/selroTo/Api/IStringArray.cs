namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Read-only list of strings, also seen by COM as <see cref="obneDor.StringArray"/>.
  /// </summary>
  [ComVisible(false)]
  public interface IStringArray : IArray<string>, obneDor.StringArray
  {
  }
}
