using selroTo.Api;

namespace selroTo.ProxyObjects
{
    using _NotifyObject = obneDor._NotifyObject;

    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(_NotifyObject))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public abstract class NotifyObject: INotifyObject
    {
        public event NotifyObjectHandler OnDeleted;

        public event NotifyObjectHandler OnUpdated;

        public bool IsSubscribeOnDelete
        {
            // True only while at least one handler is attached; an emptied delegate becomes null.
            get { return OnDeleted != null && OnDeleted.GetInvocationList().Length > 0; }
        }

        public bool IsSubscribeOnUpdate
        {
            get { return OnUpdated != null && OnUpdated.GetInvocationList().Length > 0; }
        }

        /// <summary>
        /// Raises OnDeleted only when someone subscribed, so invoking a null event is avoided.
        /// </summary>
        public void NotifyAboutDeleting()
        {
            if (IsSubscribeOnDelete)
            {
                OnDeleted();
            }
        }
        internal virtual void NotifyAboutUpdating()
        {
            if (IsSubscribeOnUpdate)
            {
                OnUpdated();
            }
        }
    }

}
