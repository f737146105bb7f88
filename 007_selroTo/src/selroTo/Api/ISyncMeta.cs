/*
 * Meta object with methods to synchronise its collections and to check for updates or deletion. It
 * can raise deletion notices, report whether it is subscribed or deleted, and delete itself.
 */
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    [ComVisible(false)]
    public interface ISyncMeta: Meta, INotifyObject
    {
        void SynchronizeCollections();

        void CheckForUpdates();

        void CheckForDeleting();

        void NotifyAboutDeleting();

        bool IsSubscribeOnDelete { get; }

        bool IsDeleted { get; }

        void Delete();
    }
}
