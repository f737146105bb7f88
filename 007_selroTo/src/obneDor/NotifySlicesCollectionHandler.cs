namespace obneDor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Handler of the events that report items added to or deleted from a collection, with the
    /// signature of _SlicesEvents.OnAdd and OnDelete.
    /// </summary>
    [ComVisible(true)]
    public delegate void NotifySlicesCollectionHandler([In, MarshalAs(UnmanagedType.Interface)] SlicesArray items);
}
