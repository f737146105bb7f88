/*
 * Abstract base for collection descriptions. It turns a missing key into a KeyNotFoundException
 * whose message names the containing element kind, the key and the target collection kind.
 * Subclasses supply the kinds, the cache size, the ordering and the per-item dump, and it builds a
 * short text from them. Subscribing to or unsubscribing from the add and delete events always
 * throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
    /// <summary>
    /// Internally used collection description.
    /// </summary>
    internal abstract class CollectionDescription : ICollectionDescription, INotifyCollection, IDumpCollection
    {
        /// <summary>
        /// Static so that ResettableCollection, which does not derive from this class, can reuse
        /// the same message format; the arguments fill the placeholders in the order element, id,
        /// collection, and e becomes the inner exception.
        /// </summary>
        public static void ThrowKeyNotFoundException(string id, Exception e, string containing_element, string target_collection)
        {
            string strMessage = string.Format(Localization.KEY_NOT_FOUND_MESSAGE, containing_element, id, target_collection);
            throw new KeyNotFoundException(strMessage, e);
        }

        protected void ThrowKeyNotFoundException(string id)
        {
            this.ThrowKeyNotFoundException(id, null);
        }

        protected void ThrowKeyNotFoundException(string id, Exception e)
        {
            ThrowKeyNotFoundException(id, e, ContainingElementKind, TargetCollectionKind);
        }

        #region ICollectionDescription Members

        public abstract string ContainingElementKind { get; }

        public abstract string TargetCollectionKind { get; }
        public abstract void Dump(IDumpWriter dumpWriter, string offset);

        #endregion


        public abstract int CacheCount { get; }

        public abstract bool OrderDefined { get; }

        public abstract IInlineDumpObject CacheItem(int index);

        public string Text
        {
            // For example, a TargetCollectionKind of "Aliases" with 3 cached items gives
            // "Aliases(3)".
            get { return string.Format("{0}({1})", TargetCollectionKind, CacheCount); }
        }

        event NotifyCollectionHandler INotifyCollection.OnAdd
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        event NotifyCollectionHandler INotifyCollection.OnDelete
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }
    }
}
