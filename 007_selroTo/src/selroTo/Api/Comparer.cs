namespace selroTo.Api
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>
  /// This comparer is used to compare the members of metaobjects independently from their
  /// case sensitivity.
  /// </summary>
  [ComVisible(false)]
  public class Comparer : IEqualityComparer<string>
  {
    /// <summary>
    /// Shared instance so dictionaries and sets keyed by member names use one case-insensitive
    /// comparer without allocating new ones.
    /// </summary>
    public static Comparer Instance;

    static Comparer()
    {
      Instance = new Comparer();
    }

    public bool Equals(string x, string y)
    {
      // we need to compare case insensitive since the server cannot
      // reliably handle case sensitive identifiers  
      if (string.Compare(x, y, true) == 0)
      {
        return true;
      }

      return false;
    }

    public int GetHashCode(string obj)
    {
      // Lower-cases before hashing so names differing only in case hash alike, matching Equals; a
      // null argument throws here.
      return obj.ToString().ToLower().GetHashCode();
    }
  }
}
