namespace selroTo.Api
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for INotifyObject.
    /// </summary>
    [ComVisible(true)]
    public interface INotifyObject
    {
        /// <summary>
        /// Raised when this object is deleted.
        /// </summary>
        event NotifyObjectHandler OnDeleted;

        /// <summary>
        /// Raised when this object changes.
        /// </summary>
        event NotifyObjectHandler OnUpdated;
    }
}
