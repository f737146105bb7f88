/*
 * Presents a cube dimension's full member list as cube members that wrap the members of the
 * referenced database dimension. The base collection loads them lazily, and CreateObject builds
 * one wrapper per database member. Plain id lookups go through the base collection, while Resolve
 * and TryResolve also try the alias groups through a resolver built over this same collection.
 * Adding an item that has no id sends it to the server through the connection proxy and then reads
 * its new id back by name. Removal deletes on the server first and only then drops the local
 * entry. The explicit Api.Member interface members forward to the typed versions, so untyped
 * callers see the same member objects.
 */
using System;
using Api = selroTo.Api;
namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Pure Cube members,none of members directly refer to dimension members 
	/// </summary>
	internal class CubeDimensionSharedDirectMembers :
		ResettableSharedDirectMetaCollection<Api.CubeMember, Api.Member, DatabaseDimensionMembers, Api.CubeMembersArray>, Api.CubeMembers		
	{
		/// <summary>
		/// Owning cube dimension; it supplies the connection for server calls and the alias groups
		/// given to every member wrapper.
		/// </summary>
		protected CubeDimensionSharedDirect m_Dimension;
		/// <summary>
		/// Looks an expression up as a plain id in this collection first, then as an alias in each
		/// alias group in index order.
		/// </summary>
		protected MemberAliasResolveAmongAllMembers<Api.CubeMember, Api.CubeAliasGroup> m_resolver;
		/// <summary>
		/// The referenced database dimension's members are handed to the base as the source list
		/// that CreateObject wraps.
		/// </summary>
		internal CubeDimensionSharedDirectMembers(CubeDimensionSharedDirect dimension, CubeDimensionSharedDirectAliasGroups ags)
			: base(dimension.ReferencedDimension.Members)
		{
			m_Dimension = dimension;
			// The resolver keeps a reference to this collection, so its lookups see the members as
			// they are at call time, including later loads and removals.
			m_resolver = new MemberAliasResolveAmongAllMembers<Api.CubeMember, Api.CubeAliasGroup>(this,ags);
		}

		public MemberAliasResolveAmongAllMembers<Api.CubeMember, Api.CubeAliasGroup> Resolver
		{
			get
			{
				return m_resolver;
			}
		}

		#region IMetaCollection<Member> Members
		Api.Member Api.IMetaCollection<Api.Member>.this[int index]
		{
			get { return this[index]; }
		}

		Api.Member Api.IMetaCollection<Api.Member>.this[string id]
		{
			get { return this[id]; }
		}

		Api.Member Api.IMetaCollection<Api.Member>.ItemEx(string id, out int index)
		{
			return ItemEx(id, out index);
		}

		/// <summary>
		/// Matching is by Id only, so any Member object carrying the same id as a stored member
		/// counts as found here and in Contains.
		/// </summary>
		int Api.IMetaCollection<Api.Member>.IndexOf(Api.Member a)
		{
			return IndexOf(a.Id);
		}

		bool Api.IMetaCollection<Api.Member>.Contains(Api.Member a)
		{
			return Contains(a.Id);
		}

		System.Collections.Generic.IList<Api.Member> Api.IMetaCollection<Api.Member>.List
		{
			get
			{
				// Fills m_list on first use before it is read; the returned list is a fresh copy,
				// so changing it does not change the collection.
				LoadObjectList();
				System.Collections.Generic.List<Api.Member> lst = new System.Collections.Generic.List<Api.Member>(m_list.Count);
				foreach (Api.CubeMember m in m_list )
					lst.Add(m);

				return lst;
			}
		}

		void Api.IMetaCollection<Api.Member>.CopyTo(System.Collections.Generic.IList<Api.Member> dst)
		{
			LoadObjectList();
			// dst is cleared first, so afterwards it holds exactly the current members and nothing
			// it held before.
			dst.Clear();
			foreach (Api.CubeMember m in m_list )
				dst.Add(m);
		}

		bool Api.IMetaCollection<Api.Member>.TryGetValue(string id, out Api.Member m)
		{
			Api.CubeMember cm;
			if (TryGetValue(id, out cm))
			{
				m=cm;
				return true;
			}

			m = null;
			return false;
		}

		// Member Properties and indexers

		System.Collections.Generic.IEnumerator<Api.Member> System.Collections.Generic.IEnumerable<Api.Member>.GetEnumerator()
		{
			// Adapts the typed CubeMember enumerator so that it yields items typed as Api.Member.
			return new selroTo.Arrays.ProxyEnumerator<Api.Member, Api.CubeMember>(
					GetEnumerator());
		}

		// Member Public Methods
	
		System.Collections.Generic.IList<Api.Member> Api.IMetaCollection<Api.Member>.GetValues(System.Collections.Generic.IList<string> ids)
		{
			// The cast succeeds only when the list returned by GetValues also implements
			// IList<Api.Member>; otherwise it throws InvalidCastException.
			return (System.Collections.Generic.IList<Api.Member>)GetValues(ids);
		}
	
		#endregion

		#region Members Members

		Api.Member Api.Members.NewItem(string name)
		{
			return NewItem(name);
		}

		void Api.IEditableMetaCollection<Api.Member>.Add(Api.Member item)
		{
			// A Member that is not a CubeMember makes this cast throw InvalidCastException before
			// anything reaches the server.
			Add((Api.CubeMember)item);
		}

		void Api.Members.InsertAt(int index, Api.Member member)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		void Api.Members.InsertBefore(Api.Member beforeMember, Api.Member member)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		void Api.Members.InsertBefore(string beforeMemberId, Api.Member member)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Возвращает Член куба по идентификатору (как в базе либо альтернативному)
		/// </summary>
		public Api.CubeMember Resolve(string idExpression)
		{
			// Throws KeyNotFoundException with a localized message when neither an id nor any
			// alias matches; the one-argument TryResolve returns null in that case.
			return m_resolver.Resolve(idExpression);
		}

		public Api.CubeMember TryResolve(string idExpression)
		{
			return m_resolver.TryResolve(idExpression);
		}

		public bool TryResolve(string idExpression, out Api.CubeMember member)
		{
			return m_resolver.TryResolve(idExpression, out member);
		}

		#endregion

		#region IObjectResolve<Member> Members

		Api.Member Api.IObjectResolve<Api.Member>.Resolve(string idExpression)
		{
			return m_resolver.Resolve(idExpression);
		}

		Api.Member Api.IObjectResolve<Api.Member>.TryResolve(string idExpression)
		{
			return m_resolver.TryResolve(idExpression);
		}

		bool Api.IObjectResolve<Api.Member>.TryResolve(string idExpression, out Api.Member member)
		{
			// The out argument has to be exactly CubeMember, so the result goes through a local
			// before it is assigned to the Api.Member parameter.
			Api.CubeMember cubemember;
			if (m_resolver.TryResolve(idExpression, out cubemember))
			{
				member = cubemember;
				return true;
			}
			member = null;
			return false;
		}

		#endregion

		#region ICollectionDescription Members

		protected override Api.CubeMember CreateObject(Api.Member m)
		{
			// Each database member is wrapped together with this dimension and its alias groups,
			// so aliases resolve against the cube's groups.
			return new CubeDimensionSharedDirectMember(m_Dimension, m_Dimension.AliasGroups, m);
		}

		/// <summary>
		/// This kind and TargetCollectionKind are the names the resolver puts into its not-found
		/// message.
		/// </summary>
		public override string ContainingElementKind
		{
			get { return Localization.MEMBER; }
		}

		public override string TargetCollectionKind
		{
			get { return Localization.CUBE_ALL_MEMBERS; }
		}
		#endregion

		#region Public Properties

		public CubeDimensionSharedDirect Dimension
		{
			get
			{
				return m_Dimension;
			}
		}
		#endregion


		#region Public Methods
		public override void Add(Api.CubeMember item)
		{
			// Only an item without an id is sent to the server; an item that already has an id
			// passes through this method with no effect.
			if (String.IsNullOrEmpty(item.Id))
			{
				try
				{
					((selroToConnection)m_Dimension.Connection).Proxy.AddItem(item);
				}
				catch
				{

					throw;
				}

				//  после добавления установить идентификатор
				// (в отличии от Measure Group and other "all" list. (for example Hierarchies)
				// the server side does not return the new Id, need to load directly by name)
				((ResettableObject)item).Id = this[item.Name].Id;
				// If the lookup by name still yields an empty id, the add counts as failed and the
				// item's name is reported in the exception.
				if (String.IsNullOrEmpty(item.Id))
					throw new garroRenException("exAddItemFailed", null, item.Name);
			}
		}

		public override void RemoveAt(int nIndex)
		{
			// The server delete comes first, so if the proxy throws, the local list keeps the
			// member.
			Api.CubeMember m = List[nIndex];
			((selroToConnection)m_Dimension.Connection).Proxy.Delete(m);
			base.RemoveAt(nIndex);
		}
		public override void RemoveAt(string id)
		{
			Api.CubeMember m;
			// An id that is not in the collection does nothing and makes no server call.
			if (TryGetValue(id, out m))
			{
				((selroToConnection)m_Dimension.Connection).Proxy.Delete(m);
				base.RemoveAt(id);
			}
		}

		/// <summary>
		/// Возвращает уже существующий член с заданным именем либо null
		/// </summary>
		public Api.CubeMember NewItem(string name)
		{
			// Nothing is created or sent to the server; the name is used as the lookup key.
			Api.CubeMember m;
			if (TryGetValue(name, out m))
				return m;
			return null;
		}
		#endregion

		#region INotifyCollection<MembersArray> Members

		event selroTo.Api.NotifyCollectionHandler<selroTo.Api.MembersArray> Api.INotifyCollection<Api.MembersArray>.OnAdd
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		event selroTo.Api.NotifyCollectionHandler<selroTo.Api.MembersArray> Api.INotifyCollection<Api.MembersArray>.OnDelete
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		#endregion
	}
	
}
