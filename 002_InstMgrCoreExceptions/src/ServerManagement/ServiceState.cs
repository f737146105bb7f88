namespace InstMgrCore.ServerManagement
{
    /// <summary>
    /// State of a server's service; the values are the service manager's.
    /// </summary>
    public enum ServiceState
    {
        Unknown = 0,
        Stoped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    /// <summary>
    /// Startup type of a server's service; the values are the service manager's.
    /// </summary>
    public enum ServerStartupType
    {
        Automatic = 2,
        Manual = 3,
        Disabled = 4
    }
}
