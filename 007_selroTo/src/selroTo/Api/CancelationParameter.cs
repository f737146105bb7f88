namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represent a delegate that is called whenever the caller requested
  /// the loading operation to be canceled.
  /// </summary>
  /// <param name="objCancelationCtl">User-defined object.</param>
  /// <returns>True if the load operation should be aborted otherwise false.</returns>
  public delegate bool CancelationCallback(object objCancelationCtl);

  /// <summary>
  /// Lets a long load be aborted by returning true from CancelFunction.
  /// </summary>
  [ComVisible(false)]
  public interface CancelationParameter
  {
    CancelationCallback CancelFunction { get; set; }
    /// <summary>
    /// Passed back unchanged as the argument of CancelFunction.
    /// </summary>
    object CancelationObject { get; set; }
  }
}
