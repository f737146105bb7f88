namespace obneDor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Handler of the events that report items added to or deleted from a collection, with the
    /// signature of _DimensionsEvents.OnAdd and OnDelete.
    /// </summary>
    [ComVisible(true)]
    public delegate void NotifyDimensionsCollectionHandler([In, MarshalAs(UnmanagedType.Interface)] DimensionsArray items);
}
