using Api=selroTo.Api;
using System.Collections.Generic;
namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// The reading half of the wrapper: every read passes to the wrapped collection.
	/// </summary>
	internal partial class ReadOnlyRefCollectionWrapper<T, C, ARRAY>
	{
		#region IMetaCollection<T> Members
		public int Count { get { return wrappedCollection.Count; } }
		public T this[int index] { get { return wrappedCollection[index]; } }
		public T this[string id] { get { return wrappedCollection[id]; } }
		public IList<T> List { get { return wrappedCollection.List; } }
		public bool TryGetValue(string id, out T t) { return wrappedCollection.TryGetValue(id, out t); }
		public IList<T> GetValues(IList<string> ids) { return wrappedCollection.GetValues(ids); }
		public T ItemEx(string id, out int idx) { return wrappedCollection.ItemEx(id, out idx); }
		public int IndexOf(string id) { return wrappedCollection.IndexOf(id); }
		public int IndexOf(T t) { return wrappedCollection.IndexOf(t); }
		public bool Contains(string id) { return wrappedCollection.Contains(id); }
		public bool Contains(T t) { return wrappedCollection.Contains(t); }
		public void CopyTo(IList<T> dst) { wrappedCollection.CopyTo(dst); }
		public IEnumerator<T> GetEnumerator() { return wrappedCollection.GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return wrappedCollection.GetEnumerator(); }
		#endregion

		#region ICollectionDescription Members
		public string ContainingElementKind { get { return wrappedCollection.ContainingElementKind; } }
		public string TargetCollectionKind { get { return wrappedCollection.TargetCollectionKind; } }
		#endregion
	}

	/// <summary>
	/// The cube members seen as plain members.
	/// </summary>
	internal partial class ReadOnlyRefCubeMemberCollection
	{
		#region IMetaCollection<Member> Members
		Api.Member Api.IMetaCollection<Api.Member>.this[int index] { get { return this[index]; } }
		Api.Member Api.IMetaCollection<Api.Member>.this[string id] { get { return this[id]; } }
		IList<Api.Member> Api.IMetaCollection<Api.Member>.List { get { return new List<Api.Member>(List); } }
		IList<Api.Member> Api.IMetaCollection<Api.Member>.GetValues(IList<string> ids) { return new List<Api.Member>(GetValues(ids)); }
		Api.Member Api.IMetaCollection<Api.Member>.ItemEx(string id, out int idx) { return ItemEx(id, out idx); }
		int Api.IMetaCollection<Api.Member>.IndexOf(Api.Member m) { return IndexOf(m.Id); }
		bool Api.IMetaCollection<Api.Member>.Contains(Api.Member m) { return Contains(m.Id); }
		void Api.IMetaCollection<Api.Member>.CopyTo(IList<Api.Member> dst) { foreach (Api.CubeMember m in this) dst.Add(m); }
		IEnumerator<Api.Member> IEnumerable<Api.Member>.GetEnumerator() { return GetEnumerator(); }
		bool Api.IMetaCollection<Api.Member>.TryGetValue(string id, out Api.Member m)
		{
			Api.CubeMember cm;
			bool found = TryGetValue(id, out cm);
			m = cm;
			return found;
		}
		#endregion

		#region IObjectResolve<Member> Members
		Api.Member Api.IObjectResolve<Api.Member>.Resolve(string idExpression) { return Resolve(idExpression); }
		Api.Member Api.IObjectResolve<Api.Member>.TryResolve(string idExpression) { return TryResolve(idExpression); }
		bool Api.IObjectResolve<Api.Member>.TryResolve(string idExpression, out Api.Member m)
		{
			Api.CubeMember cm;
			bool found = TryResolve(idExpression, out cm);
			m = cm;
			return found;
		}
		#endregion

		#region IRefMetaCollection<Member> Members
		Api.Member Api.IRefMetaCollection<Api.Member>.Add(string name) { throw new garroRenException("errReadOnlyCollection"); }
		void Api.IEditableMetaCollection<Api.Member>.Add(Api.Member item) { throw new garroRenException("errReadOnlyCollection"); }
		#endregion

		#region INotifyCollection<MembersArray> Members
		event Api.NotifyCollectionHandler<Api.MembersArray> Api.INotifyCollection<Api.MembersArray>.OnAdd
		{
			add { throw new System.NotImplementedException(); }
			remove { throw new System.NotImplementedException(); }
		}

		event Api.NotifyCollectionHandler<Api.MembersArray> Api.INotifyCollection<Api.MembersArray>.OnDelete
		{
			add { throw new System.NotImplementedException(); }
			remove { throw new System.NotImplementedException(); }
		}
		#endregion
	}
}
