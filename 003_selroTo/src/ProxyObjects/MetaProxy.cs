using System;
using selroTo.Api;
using selroTo.Api.FactoryHelper;
using selroTo.GarroRen;
using System.Runtime.InteropServices;
namespace selroTo.ProxyObjects
{
	[ComSourceInterfaces(typeof(obneDor._NotifyObject))]
	[ComVisible(true)]
	public abstract class MetaProxy : NotifyObject, IInlineDumpObject, IDiscardable, IProxyObject, ISyncMeta, Meta, INotifyObject, InternalObject
	{
		public MetaProxy(CollectionProxy parentCollection)
			:this(parentCollection, null)
		{ }
		public MetaProxy(Meta wrappedObject)
			:this(null, wrappedObject)
		{ }
		public MetaProxy(CollectionProxy parentCollection, Meta wrappedObject)
		{
			this.parentCollection = parentCollection;
			this.WrappedObject = wrappedObject;
			this.cachedId = wrappedObject == null ? null : wrappedObject.Id;
		}
		protected bool isDeleted;
		protected string cachedId;
		protected Meta _wrappedObject;
		protected CollectionProxy parentCollection;

		internal virtual Meta WrappedObject
		{
			get
			{
				// Lazy reload: a discarded proxy reloads through RestoreItem on first access. A
				// deleted proxy still throws here, even after the reload.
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
					// Only a real item may be wrapped, so proxies never wrap other proxies.
					MustBeNotProxy(value);

					// The first item wrapped fixes the identifier. A later restore must bring back
					// the same Id, ignoring case, so "Abc" may replace "ABC".
					if (cachedId == null)
						cachedId = value.Id;
					else
							// Wrapped object can be restored
						if (String.Compare(value.Id, cachedId, true) != 0)
						throw new ProxyException("exDifferentId");
				}
				_wrappedObject = value;
			}
		}

		public bool IsDeleted
		{
			get { return isDeleted; }
		}

		public abstract bool RestoreItem(); // Implemented only in children


		// Calculated properties
		public string Id
		{
			get
			{
				return cachedId;
			}
		}

		public string Name
		{
			get
			{
				ValidateItem();
				return WrappedObject.Name;
			}
		}

		public MetaType MetaType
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

		public override string ToString()
		{
			return Id;
		}

		public bool TryToCacheId()
		{
			if (_wrappedObject == null)
				return false;
			else
			{
				// An Id that is already cached is never overwritten.
				if (String.IsNullOrEmpty(cachedId))
					cachedId = _wrappedObject.Id;
				return true;
			}
		}

		public void Delete()
		{
			// The flag is set before listeners are told, so any accessor they call goes through
			// ValidateItem and throws.
			isDeleted = true;
			NotifyAboutDeleting();
		}

		/// <summary>
		/// Checks if the object exists and sends appropriate event.
		/// </summary>
		/// <remarks>This is extra method, but it can be useful.</remarks>
		public void CheckForDeleting()
		{
			if (RestoreItem())
				return;
			NotifyAboutDeleting();
		}

		internal override void NotifyAboutUpdating()
		{
			// Listeners hear of an update only when the item could be reloaded; otherwise nothing
			// is raised.
			if (RestoreItem())
			{
				base.NotifyAboutUpdating();
				return;
			}
		}

		public void CheckForUpdates()
		{
			Meta firstState;
			Meta lastState;

			// This read may itself restore a discarded item.
			firstState = this.WrappedObject;
			if (firstState == null)
				return;
			if (this.RestoreItem()) // Internal object was restored, so it is different than before
			{
				lastState = this.WrappedObject;
				// If the restore returned the same instance, nothing changed.
				if (object.ReferenceEquals(firstState, lastState))
					// No update
					return;
				base.NotifyAboutUpdating();
			}
		}




		// Synchronyzing with underlying objects
		public void SynchronizeCollections()
		{
			CollectionProxy cp;
			foreach (IDumpCollection idc in InternalCollections)
			{
				cp = (CollectionProxy)idc;
				if (cp != null)
					cp.Synchronize();
			}
		}
		protected abstract IDumpCollection[] InternalCollections
		{
			get;
		}



		protected bool IsDiscarded
		{
			get { return _wrappedObject == null; }
		}

		// Common interface
		protected void ValidateItem()
		{
			if (IsDeleted)
				throw new ProxyException("exProxyDeleted", cachedId);
		}

		public static void MustBeNotProxy(Meta meta)
		{
			if (meta is IProxyObject)
				throw new ProxyException("exMustBeNotProxy");
		}
		public static void MustBeProxy(Meta meta)
		{
			if (!(meta is IProxyObject))
				throw new ProxyException("exMustBeProxy");
		}

		#region IInlineDumpObject Members

		public virtual void Dump(IDumpWriter dumpWriter, string offset)
		{
			dumpWriter.Write(offset);
			dumpWriter.Write(cachedId);
			dumpWriter.WriteLine(Text);
		}
		internal virtual void Join(IDumpWriter dumpWriter, string intend, IInlineDumpObject cache)
		{ }

		/// <summary>
		/// Returns text representation of proxy.
		/// </summary>
		/// <remarks>
		/// <para>
		/// It can be usefull for dump information.
		/// </para>
		/// <para>
		/// Children classes can override this method 
		/// and add additional information in derived form
		/// if they need.
		/// </para>
		/// <para>
		/// Overridding should be implemented in next form:
		/// <code>	get
		///	{
		///		string text;
		///		text = base.Text;
		///		... aditional formatting
		///		return text;
		///	}
		/// </code>
		/// </para>
		/// </remarks>
		public string Text
		{
			get
			{
				// The " - discarded" suffix appears only when the Id is known but the item has
				// been released, as in "Id='X' - discarded".
				return String.Format((_wrappedObject == null && !String.IsNullOrEmpty(cachedId) ? "Id='{0}' - discarded" : "Id='{0}'"), cachedId);
			}
		}

		#endregion



		#region IDiscardable Members

		protected void DiscardObject()
		{
			// Child collections are released first. Afterwards IsDiscarded is true and the next
			// access reloads the item.
			foreach (IDumpCollection idc in InternalCollections)
				if (idc != null)
					((IDiscardable)idc).Discard();
			_wrappedObject = null;
		}
		public virtual void Discard()
		{
			DiscardObject();
		}

		#endregion

		#region IChangeable Members

		public bool IsModified
		{
			get
			{
				if (!(this is IChangeable))
					throw new System.Exception("Not valid use");
				ValidateItem();
				return ((IChangeable)WrappedObject).IsModified;
			}
		}

		public void ApplyChanges()
		{
			if (!(this is IChangeable))
				throw new System.NotSupportedException();
			ValidateItem();
			// This must be worked out before ApplyChanges. A Name that differs from the Id,
			// compared case-sensitively, means the identifier will change.
			bool changeIdentity = String.Compare(Id, Name) != 0;
			((IChangeable)WrappedObject).ApplyChanges();
			if (!changeIdentity)
			{
				NotifyAboutUpdating();
				return;
			}
			NotifyAboutDeleting();
			// Identities should be changed for all proxies.
			if (parentCollection != null)
				parentCollection.ChangeIdentity(cachedId, WrappedObject.Id);
			cachedId = WrappedObject.Id;
		}
		#endregion

		#region InternalObject Members

		public uint InternalId
		{
			get
			{
				ValidateItem();
				return ((InternalObject)WrappedObject).InternalId;
			}
		}

		#endregion
	}
}
