namespace selroTo.Utils
{
  /// <summary>
  /// The views of RuleMgr; each BaseView reports which one it is.
  /// </summary>
  public enum ViewType
  {
    None,
    FactSecurity,
  }
}
