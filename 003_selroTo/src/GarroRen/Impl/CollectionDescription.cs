using System;
using System.Collections.Generic;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
    /// <summary>
    /// Base for non-cached collection descriptions used in dumps and key-not-found messages.
    /// </summary>
    internal abstract class CollectionDescription : ICollectionDescription, INotifyCollection, IDumpCollection
    {
        public CollectionDescription()
        { }

        public abstract string ContainingElementKind { get; }
        public abstract string TargetCollectionKind { get; }
        public string Text
        {
            get
            {
                return String.Format("{0}({1})", TargetCollectionKind, CacheCount);
            }
        }
        public abstract void Dump(IDumpWriter dumpWriter, string offset);

        public abstract int CacheCount { get; }

        public abstract bool OrderDefined { get; }

        public abstract IInlineDumpObject CacheItem(int index);

        /// <summary>
        /// Always throws; the format gets the element kind, the id, then the collection kind.
        /// </summary>
        public static void ThrowKeyNotFoundException(string id, Exception e,string containing_element, string target_collection)
        {
            string message = String.Format(Localization.KEY_NOT_FOUND_MESSAGE,
                containing_element, id, target_collection);

            throw new KeyNotFoundException(message, e);
        }
        protected void ThrowKeyNotFoundException(string id)
        {
            ThrowKeyNotFoundException(id, null);
        }
        protected void ThrowKeyNotFoundException(string id, Exception e)
        {
            ThrowKeyNotFoundException(id, e, ContainingElementKind, TargetCollectionKind);
        }

        /// <summary>
        /// Collection change events are not offered; subscribing throws.
        /// </summary>
        event NotifyCollectionHandler INotifyCollection.OnAdd
        {
            add { throw new System.NotSupportedException(); }
            remove { throw new System.NotSupportedException(); }
        }

        event NotifyCollectionHandler INotifyCollection.OnDelete
        {
            add { throw new System.NotSupportedException(); }
            remove { throw new System.NotSupportedException(); }
        }
    }
}
