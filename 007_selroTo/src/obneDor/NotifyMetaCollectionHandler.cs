namespace obneDor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Handler of the events that report items added to or deleted from a collection, with the
    /// signature of _MetaCollectionEvents.OnMetaAdd and OnMetaDelete.
    /// </summary>
    [ComVisible(true)]
    public delegate void NotifyMetaCollectionHandler([In, MarshalAs(UnmanagedType.Interface)] MetaArray items);
}
