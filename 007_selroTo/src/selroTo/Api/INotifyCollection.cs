namespace selroTo.Api
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for INotifyCollection.
    /// </summary>
    [ComVisible(false)]
    public interface INotifyCollection
    {
        /// <summary>
        /// Raised with the items that were added.
        /// </summary>
        event NotifyCollectionHandler OnAdd;

        /// <summary>
        /// Raised with the items that were deleted.
        /// </summary>
        event NotifyCollectionHandler OnDelete;
    }
}
