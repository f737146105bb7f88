/*
 * COM-visible string collection that adds no logic of its own: the constructors, Add, the indexer
 * and both COM enumerators forward to the Collection<string> base.
 */
namespace selroTo.Api
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  [ComVisible(true)]
  [Guid("BCBF00F6-3C29-4981-9AF6-80D13BD64366")]
  [ComDefaultInterface(typeof(obneDor._StringCollection))]
  public class StringCollection : Collection<string>, IStringCollection
  {
    #region Constructor

    public StringCollection() : base()
    {      
    }

    public StringCollection(int capacity) : base(capacity)
    {
    }

    /// <summary>
    /// Seeds the collection from the given sequence through the base constructor.
    /// </summary>
    public StringCollection(System.Collections.Generic.IEnumerable<string> collection) : base(collection)
    {
    }

    #endregion

    #region Interface Implementations

    public override void Add(string item)
    {
      base.Add(item);
    }

    public override string this[int index]
    {
      get
      {
        return base[index];
      }
      set
      {
        base[index] = value;
      }
    }

    /// <summary>
    /// Both explicit COM interface enumerators return the base enumerator, so COM callers see items
    /// in the same order as .NET callers.
    /// </summary>
    IEnumerator obneDor._StringCollection.GetEnumerator()
    {
      return base.GetEnumerator();
    }

    IEnumerator obneDor.StringArray.GetEnumerator()
    {
      return base.GetEnumerator();
    }

    #endregion
  }
}
