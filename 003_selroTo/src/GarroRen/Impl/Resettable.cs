using selroTo.Api;
using System;

namespace selroTo.GarroRen.Impl
{
    /// <summary>
    /// Base for lazily loaded collections; error messages name the owning element kind and
    /// collection kind.
    /// </summary>
    internal abstract class ResettableCollection : Resettable, ICollectionDescription, INotifyCollection
    {
        public ResettableCollection(Connection connection) : base(connection) { }
        protected void ThrowKeyNotFoundException(string id)
        {
            ThrowKeyNotFoundException(id, null);
        }

        protected void ThrowKeyNotFoundException(string id, Exception e)
        {
            CollectionDescription.ThrowKeyNotFoundException(id, e, ContainingElementKind, TargetCollectionKind);
        }

        public abstract bool EmptyCache { get; }
        public abstract string ContainingElementKind { get; }
        public abstract string TargetCollectionKind { get; }
        public string Text
        {
            get
            {
                // Dump caption such as "Aliases(3)", using the cached count without loading.
                return string.Format("{0}({1})", TargetCollectionKind, CacheCount);
            }
        }
        public abstract void Dump(IDumpWriter dumpWriter, string offset);
        public abstract int CacheCount { get; }
        public abstract bool OrderDefined { get; }
        public abstract IInlineDumpObject CacheItem(int index);
        /// <summary>
        /// Add and delete notifications are not offered; subscribing throws NotSupportedException.
        /// </summary>
        event NotifyCollectionHandler INotifyCollection.OnAdd
        {
            add
            {
                throw new NotSupportedException();
            }
            remove
            {
                throw new NotSupportedException();
            }
        }

        event NotifyCollectionHandler INotifyCollection.OnDelete
        {
            add
            {
                throw new NotSupportedException();
            }
            remove
            {
                throw new NotSupportedException();
            }
        }

    }

    /// <summary>
    /// Anything that can drop cached state and reload it later through its connection.
    /// </summary>
    public abstract class Resettable : IResettable
    {
        public abstract void Reset();
        protected Connection m_connection;

        /// <summary>
        /// Leaves the connection null; Connection then returns null.
        /// </summary>
        public Resettable()
        { }
        public Resettable(Connection connection)
        {
            m_connection = connection;
        }
        public Connection Connection
        {
            get { return m_connection; }
        }
    }
}
