using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
    /// <summary>
    /// Notify object class
    /// </summary>
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(obneDor._NotifyObject))]
    public abstract class NotifyObject : Api.INotifyObject
    {
        /// <summary>
        /// Object deltetion delegate
        /// </summary>
        private selroTo.Api.NotifyObjectHandler m_NotifyObjectHandlerDelegateDelete;

        /// <summary>
        /// Object update delegate
        /// </summary>
        private selroTo.Api.NotifyObjectHandler m_NotifyObjectHandlerDelegateUpdate;

        /// <summary>
        /// OnDelete event
        /// </summary>
        public event selroTo.Api.NotifyObjectHandler OnDeleted
        {
            // Synchronized so that concurrent subscribers cannot lose an update to the delegate
            // chain.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_NotifyObjectHandlerDelegateDelete += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_NotifyObjectHandlerDelegateDelete -= value; }
        }
        
        /// <summary>
        /// OnUpdate event
        /// </summary>
        public event selroTo.Api.NotifyObjectHandler OnUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_NotifyObjectHandlerDelegateUpdate += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_NotifyObjectHandlerDelegateUpdate -= value; }
        }

        /// <summary>
        /// Whether event OnDelete is subscribed by others
        /// </summary>
        public bool IsSubscribeOnDelete
        {
            // A non-null delegate always has at least one target, so the length check adds nothing
            // beyond the null check.
            get { return (m_NotifyObjectHandlerDelegateDelete != null && m_NotifyObjectHandlerDelegateDelete.GetInvocationList().Length > 0); }
        }
        /// <summary>
        /// Whether event OnUpdate is subscribed by others
        /// </summary>
        public bool IsSubscribeOnUpdate
        {
            get { return (m_NotifyObjectHandlerDelegateUpdate != null && m_NotifyObjectHandlerDelegateUpdate.GetInvocationList().Length > 0); }
        }

        /// <summary>
        /// Notify all subscribers about the deletion of the subject object
        /// </summary>
        public void NotifyAboutDeleting()
        {
            // The field is read twice: once here and once on invocation. If a handler is removed
            // on another thread in between, the call can see null.
            if (IsSubscribeOnDelete)
                m_NotifyObjectHandlerDelegateDelete();
        }

        /// <summary>
        /// Notify all subscribers about the updating of the subject object
        /// </summary>
        internal virtual void NotifyAboutUpdating()
        {
            if (IsSubscribeOnUpdate)
                m_NotifyObjectHandlerDelegateUpdate();
        }
    }
}
