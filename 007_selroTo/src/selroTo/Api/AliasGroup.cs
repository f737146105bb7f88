namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents an alias group.
  /// </summary>
  [ComVisible(false)]
  public interface AliasGroup : Meta, INotifyObject
  {
    /// <summary>
    /// Gets the collection of aliases associated with the current instance.
    /// </summary>
    Aliases Aliases { get; }

    /// <summary>
    /// Gets the dimension associated with the current instance.
    /// </summary>
    Dimension Dimension { get; }

    /// <summary>
    /// Translates an internal member identifier to alias
    /// </summary>
    /// <param name="strMemberId">Member identifier</param>
    /// <returns>AliasName</returns>
    string MemberToAlias(string strMemberId);

    /// <summary>
    /// Translates an alias to its parent member
    /// </summary>
    /// <param name="strAlias">Alias name</param>
    /// <returns>Member</returns>
    Member AliasToMember(string strAlias);
  }
}
