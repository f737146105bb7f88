namespace obneDor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Handler of the events that report databases added to or deleted from a server; like the
    /// other collection events it gets the array of the items.
    /// </summary>
    [ComVisible(true)]
    public delegate void NotifyDatabasesInfoCollectionHandler([In, MarshalAs(UnmanagedType.Interface)] DatabasesInfoArray items);
}
