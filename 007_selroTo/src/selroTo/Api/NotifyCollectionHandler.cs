namespace selroTo.Api
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for NotifyCollectionHandler.
    /// </summary>
    [ComVisible(false)]
    public delegate void NotifyCollectionHandler(MetaArray items);
}
