namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Editable collection of access rights, created per target meta object.
  /// </summary>
  [ComVisible(false)]
  public interface AccessRights : IEditableMetaCollection<AccessRight>
  {
    /// <summary>
    /// Creates a new instance of the <see cref="AccessRight"/> with
    /// the given target.
    /// </summary>
    /// <param name="target">The meta to assign <see cref="AccessRight"/> to.</param>
    /// <returns>The created <see cref="AccessRight"/>.</returns>
    AccessRight NewItem(Meta target);

    /// <summary>
    /// Same as NewItem(Meta), but the target is given by name.
    /// </summary>
    AccessRight NewItem(string targetName);
  }
}
