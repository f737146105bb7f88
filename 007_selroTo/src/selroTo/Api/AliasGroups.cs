/*
 * Editable collection of alias groups that raises change notifications; new groups are created by
 * name.
 */
namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  [ComVisible(false)]
  public interface AliasGroups : IEditableMetaCollection<AliasGroup>, INotifyCollection<AliasGroupsArray>
  {
    AliasGroup NewItem(string name);
  }
}
