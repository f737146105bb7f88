namespace selroTo.Api
{
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  [ComVisible(false)]
  public interface CubeProperties : IEditableMetaCollection<CubeProperty>, Properties
  {
    /// <summary>
    /// Looks up a cube property by member identifier.
    /// </summary>
    new CubeProperty MemberToProperty(string strMemberId);

    /// <summary>
    /// These members restate the ones inherited from both the cube and the database bases, so
    /// callers do not hit ambiguous calls.
    /// </summary>
    new IList<CubeProperty> List { get; }
  }
}
