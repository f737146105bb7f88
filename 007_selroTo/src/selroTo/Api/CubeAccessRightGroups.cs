/*
 * Editable collection of cube access-right groups, created from a security group or from its name.
 */
namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  [ComVisible(false)]
  public interface CubeAccessRightGroups : IEditableMetaCollection<CubeAccessRightGroup>
  {
    new CubeAccessRightGroup NewItem(SecurityGroup group);

    CubeAccessRightGroup NewItem(string groupName);
  }
}
