namespace selroTo.Api
{
  using System.Runtime.InteropServices;
  
  /// <summary>
  /// Exposes the logic for working with individual aliases.
  /// </summary>
  [ComVisible(false)]
  public interface Alias : Meta, INotifyObject
  {
    /// <summary>
    /// Gets the alias group associated with the current instance.
    /// </summary>
    AliasGroup Group { get; }

    /// <summary>
    /// Gets the member associated with the current instance.
    /// </summary>
    Member Member { get; }
  }
}
