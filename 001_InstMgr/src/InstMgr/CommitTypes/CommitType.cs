namespace InstMgr.CommitTypes
{
    /// <summary>
    /// The kind of change a commit node carries.
    /// </summary>
    public enum CommitType
    {
        Nothing,
        Added,
        Deleted,
        Modified
    }
}
