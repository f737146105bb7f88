namespace obneDor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Handler of the events that report items added to or deleted from a collection, with the
    /// signature of _CubeAliasGroupsEvents.OnAdd and OnDelete.
    /// </summary>
    [ComVisible(true)]
    public delegate void NotifyCubeAliasGroupsCollectionHandler([In, MarshalAs(UnmanagedType.Interface)] CubeAliasGroupsArray items);
}
