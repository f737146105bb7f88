namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents an access right for a given meta object and security principal.
  /// </summary>
  [ComVisible(false)]
  public interface AccessRight : Meta, INotifyObject, IChangeable
  {
    /// <summary>
    /// Gets the meta object for which the security right is defined.
    /// </summary>
    Meta Target { get; }

    /// <summary>
    /// Gets the principal - user or group - to whom the current security rule is applied.
    /// </summary>
    SecurityPrincipal Principal { get; }

    /// <summary>
    /// Gets or sets the <see cref="SecurityLevel">access rights</see> for the
    /// principal.
    /// </summary> 
    SecurityLevel Access { get; set; }
  }
}
