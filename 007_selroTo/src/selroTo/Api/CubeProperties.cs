namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  [ComVisible(false)]
  public interface CubeProperties : IEditableMetaCollection<CubeProperty>
  {
    /// <summary>
    /// Looks up a cube property by member identifier.
    /// </summary>
    new CubeProperty MemberToProperty(string strMemberId);
  }
}
