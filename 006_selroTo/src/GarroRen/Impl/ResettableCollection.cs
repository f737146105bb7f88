/*
 * Abstract base for lazily loaded collections bound to a connection. Subclasses report whether the
 * cache is empty, the kinds used in messages, and the cached items for dumping. Missing keys are
 * reported through the shared CollectionDescription message format. Subscribing to the add and
 * delete events always throws NotSupportedException.
 */
using System;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
    internal abstract class ResettableCollection : Resettable, ICollectionDescription, INotifyCollection
    {
        public ResettableCollection(Connection connection) : base(connection) { }

        /// <summary>
        /// True while nothing is loaded; ResettableMetaCollection2 checks it to decide whether to
        /// fetch items before answering a lookup.
        /// </summary>
        public abstract bool EmptyCache { get; }

        protected void ThrowKeyNotFoundException(string id)
        {
            this.ThrowKeyNotFoundException(id, null);
        }

        protected void ThrowKeyNotFoundException(string id, Exception e)
        {
            CollectionDescription.ThrowKeyNotFoundException(id, e, ContainingElementKind, TargetCollectionKind);
        }

        #region ICollectionDescription Members

        public abstract string ContainingElementKind { get; }

        public abstract string TargetCollectionKind { get; }

        #endregion

        #region IDumpCollection Members

        public abstract void Dump(IDumpWriter dumpWriter, string offset);

        #endregion

        #region IInlineDumpObject Members

        public abstract int CacheCount { get; }

        public abstract bool OrderDefined { get; }

        public abstract IInlineDumpObject CacheItem(int index);

        public string Text
        {
            // For example, a kind of "Aliases" with a CacheCount of 2 gives "Aliases(2)"; the
            // count covers only what is already cached.
            get { return string.Format("{0}({1})", TargetCollectionKind, CacheCount); }
        }
        #endregion
        #region INotifyCollection Members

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

        #endregion
    }
}
