/*
 * Wraps a collection description in a proxy and delivers add and delete notifications to
 * subscribers. Every subscription route ends as a delegate combined into one of two fields,
 * onAddHandler or onDeleteHandler. Those routes are the protected typed events, the explicit
 * generic and non-generic interface events, the COM Bind/Revoke pairs and the
 * OnMetaAdd/OnMetaDelete events. Non-generic and COM handlers are wrapped in adapter delegates,
 * and a dictionary per route maps each original handler to its adapter, so removal finds the same
 * delegate instance and a repeated add is ignored. Derived classes report changes through
 * NotifyAboutNewMeta and NotifyAboutDeletedMeta, which fire only when a handler is attached and
 * the array is non-empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using selroTo.Api;
using selroTo.Arrays;
using obneDor;
using selroTo.GarroRen;

namespace selroTo.ProxyObjects
{
	/// <summary>
	/// Generic base that holds the wrapped description and the two multicast handler fields.
	/// Derived types supply the cache members (Dump, CacheCount, CacheItem, OrderDefined) and
	/// CreateThunk for COM handlers.
	/// </summary>
	[ComVisible(true)]
	[ComSourceInterfaces(typeof(_MetaCollectionEvents))]
	public abstract class CollectionProxy<ProxyMetaArray, MetaArray, NotifyCollectionHandlerCom, MetaItem> : CollectionProxy, INotifyCollection<MetaArray>, ICollectionDescription, INotifyCollection, IDumpCollection
		where MetaArray : selroTo.Api.MetaArray
		where ProxyMetaArray : selroTo.Arrays.MetaArray<MetaItem>, MetaArray, new()
		where MetaItem : class, Meta
	{
		// истинный объект, который симулируется proxy
		private ICollectionDescription _wrappedObject = null;
		/// <summary>
		/// Copy of the wrapped object's TargetCollectionKind taken once in the constructor. It
		/// stays null when the proxy is built without a wrapped object, and setting WrappedObject
		/// later does not refresh it.
		/// </summary>
		protected string cachedTargetCollection;

		/// <summary>
		/// True when onDeleteHandler holds at least one delegate, whichever route added it. It is
		/// the gate checked before delete notifications are built or fired.
		/// </summary>
		internal bool IsSubscribedOnDelete
		{
			get { return (onDeleteHandler != null && onDeleteHandler.GetInvocationList().Length > 0) || (onDeleteHandler != null && onDeleteHandler.GetInvocationList().Length > 0); }
		}

		/// <summary>
		/// True when onAddHandler holds at least one delegate from any of the add routes.
		/// </summary>
		internal bool IsSubscribedOnAdd
		{
			get { return (onAddHandler != null && onAddHandler.GetInvocationList().Length > 0) || (this.onAddHandler != null && onAddHandler.GetInvocationList().Length > 0); }
		}

		internal ICollectionDescription WrappedObject
		{
			get { return _wrappedObject; }
			set
			{
				// Rejects a proxy as the wrapped object, so the object a proxy wraps is never
				// itself a MetaProxy. Null passes this check.
				if (value is MetaProxy)
					throw new ProxyException("exMustBeNotProxy");
				_wrappedObject = value;
			}
		}


		/// <summary>
		/// Builds a proxy with no wrapped object; ContainingElementKind and TargetCollectionKind
		/// dereference WrappedObject and fail until it is set.
		/// </summary>
		public CollectionProxy()
			: this(null)
		{
		}


		public CollectionProxy(ICollectionDescription wrappedObject)
		{
			WrappedObject = wrappedObject;
			// Null-safe here, whereas the TargetCollectionKind property reads WrappedObject
			// directly.
			cachedTargetCollection = wrappedObject != null ? wrappedObject.TargetCollectionKind : null;
		}

		public abstract void Dump(IDumpWriter dumpWriter, string offset);

		public abstract int CacheCount
		{
			get;
		}

		public abstract IInlineDumpObject CacheItem(int index);

		public abstract bool OrderDefined
		{
			get;
		}

		public string ContainingElementKind
		{
			get { return WrappedObject.ContainingElementKind; }
		}

		public string TargetCollectionKind
		{
			get { return WrappedObject.TargetCollectionKind; }
		}


		internal void NotifyAboutNewMeta(ProxyMetaArray metaObjects)
		{
			// пока не стал делать оптимизацию c kind - для дельт такой функциион€л нужен (могли накопитьс€ события в очереди дельт)
			if (IsSubscribedOnAdd && metaObjects != null && metaObjects.Count > 0)
			{
				// Only reached for a non-null, non-empty array with an add handler attached, so
				// callers can pass synchronization results without checking them first.
				Fire_OnAdd(metaObjects);
			}
        }
		
		/// <summary>
		/// Virtual so derived proxies can change how the add delegate is raised; the null check
		/// skips the call when no handler is combined.
		/// </summary>
		internal virtual void Fire_OnAdd(ProxyMetaArray added)
		{
			if(onAddHandler != null)
				onAddHandler(added);
		}

		internal virtual void Fire_OnDelete(ProxyMetaArray deleted)
		{
			if(onDeleteHandler != null)
				onDeleteHandler(deleted);			
		}

		internal void NotifyAboutDeletedMeta(ProxyMetaArray metaObjects)
		{
			// пока не стал делать оптимизацию - см. предыдущую
			if (IsSubscribedOnDelete && metaObjects != null && metaObjects.Count > 0)
			{
				Fire_OnDelete(metaObjects);
			}
		}

		/// <summary>
		/// Wraps one item in a fresh one-element array, so single removals go through the same
		/// subscription and emptiness checks as batches.
		/// </summary>
		internal void NotifyAboutDeletedMeta(MetaItem meta)
		{
			ProxyMetaArray metaArray = Activator.CreateInstance<ProxyMetaArray>();
			metaArray.Add(meta);

			this.NotifyAboutDeletedMeta(metaArray);
		}

		internal void NotifyAboutNewMeta(MetaItem meta)
		{
			ProxyMetaArray metaArray = Activator.CreateInstance<ProxyMetaArray>();
			metaArray.Add(meta);

			this.NotifyAboutNewMeta(metaArray);
		}

        public string Text // дл€ самопредставлени€ при отладке;)
        {
            // Example: a TargetCollectionKind of "Tables" with 3 cached items gives "Tables(3)".
            get { return String.Format("{0}({1})", TargetCollectionKind, this.CacheCount); }
        }

		/// <summary>
		/// Adapts a COM handler to the typed delegate. The result is stored in onAddComHash or
		/// onDeleteComHash so that Revoke can remove that same instance.
		/// </summary>
		protected abstract NotifyCollectionHandler<MetaArray> CreateThunk(NotifyCollectionHandlerCom h);

		// OnAdd
		private NotifyCollectionHandler<MetaArray> onAddHandler;

        /// <summary>
        /// The Synchronized accessors lock on this instance while they combine into or remove from
        /// onAddHandler.
        /// </summary>
        protected event NotifyCollectionHandler<MetaArray> onAdd
		{
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { onAddHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Combine(onAddHandler, value); }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { onAddHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Remove(onAddHandler, value); }
		}

        /// <summary>
        /// Adapts a non-generic NotifyCollectionHandler to the generic signature by passing the
        /// typed array straight through. Each subscription gets its own Thunk, so its delegate is
        /// kept in a dictionary rather than rebuilt on removal.
        /// </summary>
        class Thunk
        {
            NotifyCollectionHandler inner;

            public Thunk(NotifyCollectionHandler h)
            {
                this.inner = h;
            }

            public void Function(MetaArray added)
            {
                this.inner(added);
            }
        }
 
        /// <summary>
        /// Maps each non-generic add handler to its adapter. It is created on the first add and is
        /// null until then, which is why remove checks it.
        /// </summary>
        protected Dictionary<NotifyCollectionHandler, NotifyCollectionHandler<MetaArray>> onAddHash;

		event NotifyCollectionHandler INotifyCollection.OnAdd
		{
			add 
			{
				if (this.onAddHash == null)
                {
                    this.onAddHash = new Dictionary<NotifyCollectionHandler, NotifyCollectionHandler<MetaArray>>();
                }   

                NotifyCollectionHandler<MetaArray> existingHandler;

                // A handler that is already mapped is ignored, so adding it twice through this
                // route still fires it once.
                if (this.onAddHash.TryGetValue(value, out existingHandler))
                {
                    return;
                }

                // A new adapter would be a different delegate and Delegate.Remove would not match
                // it, so the one built here is what onAddHash stores.
                existingHandler = new NotifyCollectionHandler<MetaArray>(new Thunk(value).Function);

                this.onAddHash.Add(value, existingHandler);

                onAddHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Combine(onAddHandler, existingHandler);
   			}
			remove
			{
                NotifyCollectionHandler<MetaArray> existingHandler;

                // Removing a handler that was never added, or removing before any add, leaves
                // everything unchanged.
                if (this.onAddHash != null && this.onAddHash.TryGetValue(value, out existingHandler))
                {
                    this.onAddHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Remove(this.onAddHandler, existingHandler);

                    this.onAddHash.Remove(value);
                }
   			}
		}

		/// <summary>
		/// Combines without the dedup check: subscribing the same delegate twice makes it fire
		/// twice and needs two removals.
		/// </summary>
		event NotifyCollectionHandler<MetaArray> INotifyCollection<MetaArray>.OnAdd
		{
			add { onAddHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Combine(onAddHandler, value); }
            remove { onAddHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Remove(onAddHandler, value); }
   		}

        protected Dictionary<NotifyCollectionHandlerCom, NotifyCollectionHandler<MetaArray>> onAddComHash;

        /// <summary>
        /// Uses the same dedup-and-map pattern as the interface event, but the adapter comes from
        /// the derived CreateThunk.
        /// </summary>
        protected void Bind_OnAddComHandler(NotifyCollectionHandlerCom h)
        {
            if (this.onAddComHash == null)
            {
                this.onAddComHash = new Dictionary<NotifyCollectionHandlerCom, NotifyCollectionHandler<MetaArray>>();
            }

            NotifyCollectionHandler<MetaArray> existingHandler;

            if (this.onAddComHash.TryGetValue(h, out existingHandler))
            {
                return;
            }

            existingHandler = CreateThunk(h);

            this.onAddComHash.Add(h, existingHandler);

            this.onAddHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Combine(this.onAddHandler, existingHandler);
        }

        /// <summary>
        /// Does nothing for a COM handler that was never bound.
        /// </summary>
        protected void Revoke_OnAddComHandler(NotifyCollectionHandlerCom h)
        {
            NotifyCollectionHandler<MetaArray> existingHandler;

            if (this.onAddComHash != null && this.onAddComHash.TryGetValue(h, out existingHandler))
            {
                this.onAddHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Remove(this.onAddHandler, existingHandler);

                this.onAddComHash.Remove(h);
            }
        }

		// MetaAdd
        class MetaComThunk
        {
            NotifyMetaCollectionHandler inner;

            /// <summary>
            /// Adapter for NotifyMetaCollectionHandler subscribers, who receive the array cast to
            /// obneDor.MetaArray.
            /// </summary>
            public MetaComThunk(NotifyMetaCollectionHandler h)
            {
                this.inner = h;
            }

            public void Function(MetaArray added)
            {
                // Casts through object because the MetaArray type parameter and
                // obneDor.MetaArray are unrelated at compile time. The cast fails at run time
                // if the concrete array does not implement obneDor.MetaArray.
                this.inner((obneDor.MetaArray)(object)added);
            }
        }

        /// <summary>
        /// Maps each OnMetaAdd handler to its MetaComThunk delegate and is created on first
        /// subscription.
        /// </summary>
        protected Dictionary<NotifyMetaCollectionHandler, NotifyCollectionHandler<MetaArray>> onMetaAddComHash;

        /// <summary>
        /// Fires through onAddHandler, so these subscribers get the same arrays as every other add
        /// route.
        /// </summary>
        public event NotifyMetaCollectionHandler OnMetaAdd
        {
            add
            {
                if (this.onMetaAddComHash == null)
                {
                    this.onMetaAddComHash = new Dictionary<NotifyMetaCollectionHandler, NotifyCollectionHandler<MetaArray>>();
                }

                NotifyCollectionHandler<MetaArray> existingHandler;

                if (this.onMetaAddComHash.TryGetValue(value, out existingHandler))
                {
                    return;
                }

                existingHandler = new NotifyCollectionHandler<MetaArray>(new MetaComThunk(value).Function);

                this.onMetaAddComHash.Add(value, existingHandler);

                this.onAddHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Combine(this.onAddHandler, existingHandler);
            }
            remove
            {
                NotifyCollectionHandler<MetaArray> existingHandler;

                if (this.onMetaAddComHash != null && this.onMetaAddComHash.TryGetValue(value, out existingHandler))
                {
                    this.onAddHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Remove(this.onAddHandler, existingHandler);

                    this.onMetaAddComHash.Remove(value);
                }
            }
        }

        // OnDelete
		private NotifyCollectionHandler<MetaArray> onDeleteHandler;

        /// <summary>
        /// Mirrors onAdd: synchronized combine and remove on onDeleteHandler.
        /// </summary>
        protected event NotifyCollectionHandler<MetaArray> onDelete
		{
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { onDeleteHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Combine(onDeleteHandler, value); }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { onDeleteHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Remove(onDeleteHandler, value); }
		}

        /// <summary>
        /// Handler-to-adapter map for non-generic delete subscribers, with the same lazy creation
        /// and dedup as onAddHash.
        /// </summary>
        protected Dictionary<NotifyCollectionHandler, NotifyCollectionHandler<MetaArray>> onDeleteHash;

		/// <summary>
		/// Mirrors INotifyCollection.OnAdd on the delete field.
		/// </summary>
		event NotifyCollectionHandler INotifyCollection.OnDelete
		{
			add 
			{
				if (this.onDeleteHash == null)
                {
                    this.onDeleteHash = new Dictionary<NotifyCollectionHandler, NotifyCollectionHandler<MetaArray>>();
                }

                NotifyCollectionHandler<MetaArray> existingHandler;

                if (this.onDeleteHash.TryGetValue(value, out existingHandler))
                {
                    return;
                }
                
                existingHandler = new NotifyCollectionHandler<MetaArray>(new Thunk(value).Function);

                this.onDeleteHash.Add(value, existingHandler);

                this.onDeleteHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Combine(this.onDeleteHandler, existingHandler);
			}
			remove
			{
                NotifyCollectionHandler<MetaArray> existingHandler;

                if (this.onDeleteHash != null && this.onDeleteHash.TryGetValue(value, out existingHandler))
                {
                    this.onDeleteHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Remove(this.onDeleteHandler, existingHandler);

                    this.onDeleteHash.Remove(value);
                }
			}
		}

		/// <summary>
		/// Like the generic OnAdd, this combines duplicates without checking.
		/// </summary>
		event NotifyCollectionHandler<MetaArray> INotifyCollection<MetaArray>.OnDelete
		{
			add { onDeleteHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Combine(onDeleteHandler, value); }
            remove { onDeleteHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Remove(onDeleteHandler, value); }
		}


        protected Dictionary<NotifyCollectionHandlerCom, NotifyCollectionHandler<MetaArray>> onDeleteComHash;

        /// <summary>
        /// Delete counterpart of Bind_OnAddComHandler.
        /// </summary>
        protected void Bind_OnDeleteComHandler(NotifyCollectionHandlerCom h)
        {
            if (this.onDeleteComHash == null)
            {
                this.onDeleteComHash = new Dictionary<NotifyCollectionHandlerCom, NotifyCollectionHandler<MetaArray>>();
            }

            NotifyCollectionHandler<MetaArray> existingHandler;

            if (this.onDeleteComHash.TryGetValue(h, out existingHandler))
            {
                return;
            }

            existingHandler = CreateThunk(h);

            this.onDeleteComHash.Add(h, existingHandler);

            this.onDeleteHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Combine(this.onDeleteHandler, existingHandler);
        }

        /// <summary>
        /// Delete counterpart of Revoke_OnAddComHandler.
        /// </summary>
        protected void Revoke_OnDeleteComHandler(NotifyCollectionHandlerCom h)
        {
            NotifyCollectionHandler<MetaArray> existingHandler;

            if (this.onDeleteComHash != null && this.onDeleteComHash.TryGetValue(h, out existingHandler))
            {
                this.onDeleteHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Remove(this.onDeleteHandler, existingHandler);

                this.onDeleteComHash.Remove(h);
            }
        }

		// MetaDelete
        protected Dictionary<NotifyMetaCollectionHandler, NotifyCollectionHandler<MetaArray>> onMetaDeleteComHash;

        /// <summary>
        /// Delete counterpart of OnMetaAdd, combining into onDeleteHandler.
        /// </summary>
        public event NotifyMetaCollectionHandler OnMetaDelete
        {
            add
            {
                if (this.onMetaDeleteComHash == null)
                {
                    this.onMetaDeleteComHash = new Dictionary<NotifyMetaCollectionHandler, NotifyCollectionHandler<MetaArray>>();
                }

                NotifyCollectionHandler<MetaArray> existingHandler;

                if (this.onMetaDeleteComHash.TryGetValue(value, out existingHandler))
                {
                    return;
                }

                existingHandler = new NotifyCollectionHandler<MetaArray>(new MetaComThunk(value).Function);

                this.onMetaDeleteComHash.Add(value, existingHandler);

                this.onDeleteHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Combine(this.onDeleteHandler, existingHandler);
            }
            remove
            {
                NotifyCollectionHandler<MetaArray> existingHandler;

                if (this.onMetaDeleteComHash != null && this.onMetaDeleteComHash.TryGetValue(value, out existingHandler))
                {
                    this.onDeleteHandler = (NotifyCollectionHandler<MetaArray>)Delegate.Remove(this.onDeleteHandler, existingHandler);

                    this.onMetaDeleteComHash.Remove(value);
                }
            }
        }
    }
}
