namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  [ComVisible(false)]
  public interface AliasGroups : IEditableMetaCollection<AliasGroup>
  {
    /// <summary>
    /// Creates an alias group with the given name.
    /// </summary>
    AliasGroup NewItem(string name);
  }
}
