using System;
using System.Runtime.InteropServices;
using obneDor;

using selroTo.GarroRen;
using selroTo.Api;
using selroTo.Arrays;

namespace selroTo.ProxyObjects
{
	/// <summary>
	/// Base proxy for one metadata object: holds the wrapped api object, caches its id, and can
	/// drop the wrapped object and look it up again later.
	/// </summary>
	[ComVisible(true)]
	[ComSourceInterfaces(typeof(_NotifyObject))]
	public abstract class MetaProxy : NotifyObject, IInlineDumpObject, IDiscardable, FactoryHelper.IProxyObject, ISyncMeta, Meta
	{

		// flag indicates item was deleted from base
		protected bool isDeleted = false;

		// cashed IDentifikator. Once was settled, he must not be changed
		protected string cachedId = null;

		/// <summary>
		/// The wrapped meta
		/// </summary>
		protected Meta _wrappedObject;
		
		/// <summary>
		/// Link on parent collection that needed for
		/// id changing synhronization
		/// </summary>
		protected CollectionProxy parentCollection = null;


		protected abstract IDumpCollection[] InternalCollections
		{
			get;
		}

		public abstract bool RestoreItem();


		/// <summary>
		/// Initializes a new instance of the <see cref="MetaProxy"/> class.
		/// </summary>
		public MetaProxy(CollectionProxy parentCollection)
			:this(parentCollection, null)
		{
		}
		public MetaProxy(Meta wrappedObject)
			: this(null, wrappedObject)
		{
		}
		/// <summary>
		/// The id is cached here when a wrapped object is given; after that every new wrapped
		/// object must carry the same id.
		/// </summary>
		public MetaProxy(CollectionProxy parentCollection, Meta wrappedObject)
		{
			this.parentCollection = parentCollection;
			WrappedObject = wrappedObject;

			if (wrappedObject != null)
			{
				cachedId = wrappedObject.Id;
			}
			else
			{
				cachedId = null;
			}
		}
		
		/// <summary>
		/// This property when will used first time 
		/// generate exception if item was deleted. In this 
		/// case no need to test IsDelete
		/// </summary>
		internal virtual Meta WrappedObject
		{
			// A null wrapped object means discarded, so it is looked up again on first use; if
			// that finds it deleted, ValidateItem throws.
			get
			{
				if (_wrappedObject == null)
				{
					RestoreItem();
					ValidateItem();
				}
				return _wrappedObject;
			}
			set
			{
				if (value != null)
				{
					// Test for proxy objects 
					MustBeNotProxy(value);

					// Manage logic of caching id
					if (cachedId == null)
					{
						cachedId = value.Id;
					}
					else
					{
						// on each setting mast to be same id
						if (string.Compare(value.Id, cachedId, true) != 0)
							throw new ProxyException("exDifferentId");
					}
				}
				// Null is accepted here and simply marks the object as discarded.
				_wrappedObject = value;
			}
		}


		/// <summary>
		/// Gets a value indicating whether this instance is deleted.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is deleted; otherwise, <c>false</c>.
		/// </value>
		public bool IsDeleted
		{
			get { return isDeleted; }
		}

		/// <summary>
		/// Reads only the cache, so it works on discarded or deleted objects without restoring
		/// them.
		/// </summary>
		public string Id
		{
			get { return cachedId; }
		}

		public string Name
		{
			get 
			{
				ValidateItem();
				return WrappedObject.Name;
			}
		}

		public selroTo.Api.MetaType MetaType
		{
			get
			{
				ValidateItem();
				return WrappedObject.MetaType;
			}
		}

        public DateTime LastUpdated
        {
            get
            {
                ValidateItem();
                return WrappedObject.LastUpdated;
            }
        }

		/// <summary>
		/// Returns cached Id
		/// </summary>
		/// <returns>Id</returns>
		public override string ToString()
		{
			return this.Id;
		}

		/// <summary>
		/// Tries to cache id.
		/// </summary>
		public bool TryToCacheId()
		{
			if (_wrappedObject == null)
			{
				return false;
			}

			if (string.IsNullOrEmpty(cachedId))
			{
				cachedId = _wrappedObject.Id;
			}
			return true;
		}


		public void Delete()
		{
			isDeleted = true;
            NotifyAboutDeleting();
		}

		/// <summary>
		/// Checks for updates. This method need to sinhozets
		/// IsDeleted flag with base object
		/// </summary>
		public void CheckForDeleting()
		{
			// RestoreItem returning false means the underlying object is gone.
			if (!RestoreItem())
			{
                NotifyAboutDeleting();
			}
		}

        /// <summary>
        /// Update notifications are raised only while the object can still be restored.
        /// </summary>
        internal override void NotifyAboutUpdating()
        {
            if (RestoreItem())
            {
                base.NotifyAboutUpdating();
            }
        }

		public void CheckForUpdates()
		{
			// INFO: RestoreItem react on discards
			object prev = WrappedObject;
			if (prev != null && RestoreItem())
			{
				// Only a changed reference, meaning the object was looked up again, counts as an
				// update.
				if (!ReferenceEquals(prev, WrappedObject))
				{
					base.NotifyAboutUpdating();
				}
			}
		}

		/// <summary>
		/// Synchronizes the childs.
		/// </summary>
		public void SynchronizeCollections()
		{
			foreach (IDumpCollection collection in InternalCollections)
			{
				// If child is a collection, then synchronize it
				CollectionProxy proxyCollection = (CollectionProxy)collection;
				if (proxyCollection != null)
					proxyCollection.Synchronize();
			}
		}

		/// <summary>
		/// Indicates, that a object has been discarded, so
		/// having no actual data
		/// </summary>
		protected bool IsDiscarded
		{
			get { return _wrappedObject == null; }
		}

		/// <summary>
		/// Validates the item.
		/// </summary>
		protected void ValidateItem()
		{
			if (IsDeleted) 
				throw new ProxyException("exProxyDeleted", cachedId);
		}

		public static void MustBeNotProxy(Meta meta)
		{
			if (meta is FactoryHelper.IProxyObject)
				throw new ProxyException("exMustBeNotProxy");
		}

		public static void MustBeProxy(Meta meta)
		{
			if (!(meta is FactoryHelper.IProxyObject))
				throw new ProxyException("exMustBeProxy");
		}


		#region IDumpObject Members
		public virtual void Dump(IDumpWriter dumpWriter, string offset)
		{
			dumpWriter.Write(offset);
			dumpWriter.Write(cachedId);
			dumpWriter.WriteLine(Text);
		}

		internal virtual void Join(IDumpWriter dumpWriter, string intend, IInlineDumpObject cache)
		{
		}

		public string Text
		{
			get
			{
				// A null cachedId throws here when discarded; an empty id is shown without the
				// discarded marker.
				return string.Format(IsDiscarded && cachedId.Length != 0 ?
					"Id='{0}' - discarded": "Id='{0}'", cachedId);
			}
		}

		#endregion

		/// <summary>
		/// Children are discarded before the object itself, so they restore again through this
		/// object later.
		/// </summary>
		protected void DiscardObject()
		{
			foreach (IDumpCollection dumpCollection in InternalCollections)
			{
				if (dumpCollection != null)
					((IDiscardable)dumpCollection).Discard();
			}
			_wrappedObject = null;
		}

		/// <summary>
		/// Discard this object. This method will be call when item was added to 
		/// change log. 
		/// This method must discard child objects too.
		/// Child object as Value of ShareList, alias of Member and
		/// member of Alias
		/// This methog must be override and call from child object
		/// </summary>
		public virtual void Discard()
		{
			DiscardObject();
		}

        #region IChangeable Members

        public bool IsModified
        {
            get
            {
                // This function can be used only if a wrappedObject is IChangeable.
                // So, it is needed to check it somehow
                if (this is selroTo.Api.IChangeable)
                {
                    this.ValidateItem();

                    return ((selroTo.Api.IChangeable)this.WrappedObject).IsModified;
                }
                throw (new Exception("Not valid use"));
            }
        }

        public void ApplyChanges()
        {
            if (this is IChangeable)
            {
                this.ValidateItem();

                // A rename is detected when the new Name differs, case-sensitively, from the
                // cached Id, captured before changes are applied.
                bool renamed = String.Compare(this.Id, this.Name) != 0;

                ((IChangeable)this.WrappedObject).ApplyChanges();

                if (renamed)
                {
                    // The parent collection re-keys the item under its new id before the cache is
                    // updated.
                    if (this.parentCollection != null)
                    {
                        parentCollection.ChangeIdentity(this.cachedId, this.WrappedObject.Id);
                    }

                    // A rename is reported to clients as a deletion of the old id; the cache is
                    // then moved to the new id.
                    this.NotifyAboutDeleting();
                    this.cachedId = this.WrappedObject.Id;
                }
                else
                    this.NotifyAboutUpdating();
            }
            else
                throw new NotSupportedException();
        }

        #endregion

    }

}
