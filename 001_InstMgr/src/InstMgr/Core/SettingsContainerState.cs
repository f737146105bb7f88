namespace InstMgr.Core
{
    /// <summary>
    /// Stage of the settings container: editing pages, reviewing the changes, viewing the commit result.
    /// </summary>
    public enum SettingsContainerState
    {
        Navigation,
        Commit,
        ViewError
    }
}
