namespace obneDor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Handler of the events that report items added to or deleted from a collection, with the
    /// signature of _SecurityUsersEvents.OnAdd and OnDelete.
    /// </summary>
    [ComVisible(true)]
    public delegate void NotifySecurityUsersCollectionHandler([In, MarshalAs(UnmanagedType.Interface)] SecurityUsersArray items);
}
