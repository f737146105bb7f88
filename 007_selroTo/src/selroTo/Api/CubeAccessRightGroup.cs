/*
 * Narrows an access right to a cube and a security group, and adds per-point fact access.
 */
namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  [ComVisible(false)]
  public interface CubeAccessRightGroup : AccessRight
  {
    new Cube Target { get; }

    new SecurityGroup Principal { get; }

    new MetaAccess Access { get; set; }

    FactAccess GetAccessToPoint(Coordinate factPoint);
  }
}
