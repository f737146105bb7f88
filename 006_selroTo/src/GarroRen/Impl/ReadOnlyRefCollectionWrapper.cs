/*
 * Read-only views over an editable meta collection. Every mutating member throws garroRenException
 * "errReadOnlyCollection" and is marked Obsolete, so code calling it gets a compile-time warning.
 * The wrapped collection is held by reference and can be swapped through SetWrappedCollection. The
 * resolve-capable subclass forwards Resolve and TryResolve to the wrapped collection. Two concrete
 * classes bind it to database members and cube members so they can be handed out as referenced
 * member collections.
 */
using Api=selroTo.Api;
using System.Collections.Generic;
using System;
namespace selroTo.GarroRen.Impl
{

	internal partial class ReadOnlyRefCollectionWrapper<T, C, ARRAY> : Api.IRefMetaCollection<T>, Api.INotifyCollection<ARRAY>
		where T : Api.Meta
		where C : Api.IEditableMetaCollection<T>
		where ARRAY : Api.MetaArray
	{
		/// <summary>
		/// Target of all forwarded calls; SetWrappedCollection can replace it.
		/// </summary>
		protected C wrappedCollection;
		public ReadOnlyRefCollectionWrapper(C wrappedCollection)
		{
			SetWrappedCollection(wrappedCollection);
		}

		/// <summary>
		/// After a replacement, later Resolve and TryResolve calls go to the new collection.
		/// </summary>
		public void SetWrappedCollection(C wrappedCollection)
		{
			this.wrappedCollection = wrappedCollection;

		}

		#region IRefMetaCollection<T> Members
		/// <summary>
		/// Obsolete with only a message produces a warning, not an error, so such calls still
		/// compile and fail at run time.
		/// </summary>
		[Obsolete("Collection is readonly")]
		public T Add(string name)
		{
			throw new garroRenException("errReadOnlyCollection");
		}
		#endregion

		#region IEditableMetaCollection<T> Members
		[Obsolete("Collection is readonly")]
		public void Add(T item)
		{
			throw new garroRenException("errReadOnlyCollection");
		}
		#endregion

		#region ICollection Members
		[Obsolete("Collection is readonly")]
		public void Clear()
		{
			throw new garroRenException("errReadOnlyCollection");
		}
		#endregion

		#region ICollection Members
		[Obsolete("Collection is readonly")]
		public void Remove(object identity)
		{
			throw new garroRenException("errReadOnlyCollection");
		}

		#endregion

		#region ICollection Members
		[Obsolete("Collection is readonly")]
		public void RemoveAt(int nIndex)
		{
			throw new garroRenException("errReadOnlyCollection");
		}

		[Obsolete("Collection is readonly")]
		public void RemoveAt(string id)
		{
			throw new garroRenException("errReadOnlyCollection");
		}
		#endregion


		#region INotifyCollection<ARRAY> Members

		event Api.NotifyCollectionHandler<ARRAY> Api.INotifyCollection<ARRAY>.OnAdd
		{
			add { throw new System.NotImplementedException(); }
			remove { throw new System.NotImplementedException(); }
		}

		event Api.NotifyCollectionHandler<ARRAY> Api.INotifyCollection<ARRAY>.OnDelete
		{
			add { throw new System.NotImplementedException(); }
			remove { throw new System.NotImplementedException(); }
		}

		#endregion

		#region INotifyCollection Members

		event selroTo.Api.NotifyCollectionHandler Api.INotifyCollection.OnAdd
		{
			add { throw new System.Exception("The method or operation is not implemented."); }
			remove { throw new System.Exception("The method or operation is not implemented."); }
		}

		event selroTo.Api.NotifyCollectionHandler Api.INotifyCollection.OnDelete
		{
			add { throw new System.Exception("The method or operation is not implemented."); }
			remove { throw new System.Exception("The method or operation is not implemented."); }
		}

		#endregion
	}
	
	/// <summary>
	/// C must also support resolving, so the three resolve methods below can forward without
	/// casting.
	/// </summary>
	internal class ReadOnlyResolveRefCollectionWrapper<T, C,ARRAY>
		: ReadOnlyRefCollectionWrapper<T, C,ARRAY>, Api.IObjectResolve<T>
		where T : Api.Meta
		where C : Api.IEditableMetaCollection<T>, Api.IObjectResolve<T>
		where ARRAY : Api.MetaArray
	{
		public ReadOnlyResolveRefCollectionWrapper(C wrappedCollection)
			: base(wrappedCollection)
		{
		}

		#region IObjectResolve<Member> Members

		public T Resolve(string idExpression)
		{
			// Success, failure and the exceptions thrown are exactly those of the wrapped
			// collection.
			return wrappedCollection.Resolve(idExpression);
		}

		public bool TryResolve(string idExpression, out T t)
		{
			return wrappedCollection.TryResolve(idExpression, out t);
		}

		public T TryResolve(string idExpression)
		{
			return wrappedCollection.TryResolve(idExpression);
		}

		#endregion
	}

	internal class ReadOnlyRefMemberCollection : ReadOnlyResolveRefCollectionWrapper<Api.Member, Api.Members, Api.MembersArray>, Api.ReferencedMembers
	{
		/// <summary>
		/// Exposes a dimension's member collection as a read-only ReferencedMembers.
		/// </summary>
		public ReadOnlyRefMemberCollection(Api.Members wrappedCollection) : base(wrappedCollection) 
		{
		}
	}
	internal partial class ReadOnlyRefCubeMemberCollection : ReadOnlyResolveRefCollectionWrapper<Api.CubeMember, Api.CubeMembers, Api.CubeMembersArray>, Api.ReferencedCubeMembers
	{
		/// <summary>
		/// Same for cube members, exposed as ReferencedCubeMembers.
		/// </summary>
		public ReadOnlyRefCubeMemberCollection(Api.CubeMembers wrappedCollection)
			: base(wrappedCollection)
		{
		}
	}

}
