/*
 * COM-visible, read-only string array over a private list: lookups, count, copying and enumeration
 * all delegate to that list, and no public member adds items.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
  [ComVisible(true)]
  [Guid("518C6F6C-CABC-40d8-AC47-F4B6B03F5A35")]
  [ComDefaultInterface(typeof(obneDor.StringArray))]
  public class StringArray : IStringArray
  {
    public StringArray()
    {
    }
    private List<string> stringArray = new List<string>();

    /// <summary>
    /// Returns the backing list itself rather than a copy, so code in the same assembly fills the
    /// array through this property.
    /// </summary>
    internal IList<string> SourceList
    {
      get { return stringArray; }
    }

    public int IndexOf(string item)
    {
      // Uses default string equality, so matching is case-sensitive, and -1 means the item was not
      // found.
      return stringArray.IndexOf(item);
    }

    public string this [int index]
    {
      get
      {
        return stringArray[index];
      }
    }

    public bool Contains(string item)
    {
      return stringArray.Contains(item);
    }

    public int Count
    {
      get { return stringArray.Count; }
    }

    public string[] ToArray()
    {
      // Returns a new array, so later changes to the list do not show in it.
      return stringArray.ToArray();
    }

    public IEnumerator<string> GetEnumerator()
    {
      return stringArray.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    IEnumerator obneDor.StringArray.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
