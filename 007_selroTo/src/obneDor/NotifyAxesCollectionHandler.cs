namespace obneDor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Handler of the events that report items added to or deleted from a collection, with the
    /// signature of _AxesEvents.OnAdd and OnDelete.
    /// </summary>
    [ComVisible(true)]
    public delegate void NotifyAxesCollectionHandler([In, MarshalAs(UnmanagedType.Interface)] AxesArray items);
}
