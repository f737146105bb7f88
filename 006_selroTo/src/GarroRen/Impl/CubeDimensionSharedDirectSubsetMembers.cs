/*
 * Presents a cube subset's members as cube members built over the members of the referenced
 * database subset, which the base collection loads lazily. Its resolver is the subset variant: an
 * alias result counts only if looking up that member's id in this collection returns the very same
 * object. Adding requires the item to belong to the owning dimension's member list. The reference
 * is registered on the server before the local add, and each removal deletes the server reference
 * before the local entry. Wrappers are built against the subset's dimension and that dimension's
 * alias groups.
 */
using System;
using System.Collections.Generic;

using Api = selroTo.Api;
namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Общие члены куба: по смыслу так же, как и база.
	/// </summary>
	internal class CubeDimensionSharedDirectSubsetMembers :
		ResettableSharedDirectMetaCollection<Api.CubeMember, Api.Member, Api.ReferencedMembers, Api.CubeMembersArray>,
		Api.ReferencedCubeMembers
	{
		/// <summary>
		/// Owning subset; its Dimension provides the connection, the alias groups and the full
		/// member list, and the subset itself is passed to the proxy as the owner of each
		/// reference.
		/// </summary>
		private CubeDimensionSharedDirectSubset m_subset;
		protected MemberAliasResolveAmongSetOfMembers<Api.CubeMember, Api.CubeAliasGroup> m_Resolver;

		internal CubeDimensionSharedDirectSubsetMembers(CubeDimensionSharedDirectSubset subset,
			CubeDimensionSharedDirectAliasGroups ags)
			: base(subset.ReferencedSubset.Members,true)
		{
			m_subset = subset;
			// Built over this collection, so an alias that names a dimension member outside the
			// subset is not resolved.
			m_Resolver = new MemberAliasResolveAmongSetOfMembers<Api.CubeMember, Api.CubeAliasGroup>(this,ags);
		}

		/// <summary>
		/// Возвращает Член куба по идентификатору (как в базе либо альтернативному)
		/// </summary>
		public Api.CubeMember Resolve(string idExpression)
		{
			// Throws KeyNotFoundException both when nothing matches and when an alias points to a
			// member that is not in this subset.
			return m_Resolver.Resolve(idExpression);
		}

		public Api.CubeMember TryResolve(string idExpression)
		{
			return m_Resolver.TryResolve(idExpression);
		}

		public bool TryResolve(string idExpression, out Api.CubeMember member)
		{
			return m_Resolver.TryResolve(idExpression, out member);
		}

		#region IObjectResolve<Member> Members

		Api.Member Api.IObjectResolve<Api.Member>.Resolve(string idExpression)
		{
			return m_Resolver.Resolve(idExpression);
		}

		Api.Member Api.IObjectResolve<Api.Member>.TryResolve(string idExpression)
		{
			return m_Resolver.TryResolve(idExpression);
		}

		bool Api.IObjectResolve<Api.Member>.TryResolve(string idExpression, out Api.Member member)
		{
			// The result goes through a CubeMember local because out parameter types must match
			// exactly.
			Api.CubeMember cm;
			if (m_Resolver.TryResolve(idExpression, out cm))
			{
				member = cm;
				return true;
			}
			member = null;
			return false;
		}

		#endregion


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
		/// Matching is by Id only, as with Contains below.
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
				// Loads m_list on first use; the caller gets a new list holding the same member
				// objects.
				LoadObjectList();
				System.Collections.Generic.List<Api.Member> lst = new System.Collections.Generic.List<Api.Member>(m_list.Count);
				foreach (Api.CubeMember m in m_list)
					lst.Add(m);

				return lst;
			}
		}

		void Api.IMetaCollection<Api.Member>.CopyTo(System.Collections.Generic.IList<Api.Member> dst)
		{
			// Clears dst first, so it ends up holding only this subset's members.
			LoadObjectList();
			dst.Clear();
			foreach (Api.CubeMember m in m_list)
				dst.Add(m);
		}

		bool Api.IMetaCollection<Api.Member>.TryGetValue(string id, out Api.Member m)
		{
			Api.CubeMember cm;
			if (TryGetValue(id, out cm))
			{
				m = cm;
				return true;
			}
			
			m = null;
			return false;
		}


		// Member Properties and indexers

		System.Collections.Generic.IEnumerator<Api.Member> System.Collections.Generic.IEnumerable<Api.Member>.GetEnumerator()
		{
			return new selroTo.Arrays.ProxyEnumerator<Api.Member, Api.CubeMember>(
					GetEnumerator());
		}

		// Member Public Methods

		System.Collections.Generic.IList<Api.Member> Api.IMetaCollection<Api.Member>.GetValues(System.Collections.Generic.IList<string> ids)
		{
			// Succeeds only if the list returned by GetValues also implements IList<Api.Member>;
			// otherwise InvalidCastException is thrown.
			return (System.Collections.Generic.IList<Api.Member>)GetValues(ids);
		}

		#endregion

		#region IRefMetaCollection<Member> Members
		Api.Member Api.IRefMetaCollection<Api.Member>.Add(string name)
		{
			return Add(name);
		}
		void Api.IEditableMetaCollection<Api.Member>.Add(Api.Member item)
		{
			// Throws InvalidCastException for a Member that is not a CubeMember.
			Add((Api.CubeMember)item);
		}


		#endregion

		#region ICollectionDescription Members

		protected override Api.CubeMember CreateObject(Api.Member m)
		{
			// Uses the same wrapper type as the dimension's full member collection, bound to the
			// subset's dimension and its alias groups.
			return new CubeDimensionSharedDirectMember(m_subset.Dimension, m_subset.Dimension.AliasGroups, m);
		}
		public override string ContainingElementKind
		{
			get { return Localization.MEMBER; }
		}
		public override string TargetCollectionKind
		{
			// Feeds the resolver's not-found message, naming the subset's member list as the place
			// searched.
			get { return Localization.CUBE_SUBSET_MEMBERS; }
		}
		#endregion

		#region Public Methods
		public override void Add(Api.CubeMember item)
		{
			// A member missing from the dimension raises exRefObjectNotExist, and no server call
			// is made.
			if (m_subset.Dimension.Members.Contains(item))
			{
				((selroToConnection)m_subset.Dimension.Connection).Proxy.AddReferenceItem(m_subset, item);
				// The local add follows the server call, so a proxy failure leaves the local list
				// unchanged.
				base.Add(item);
			}
			else
				throw new garroRenException("exRefObjectNotExist");
		}

		public override void RemoveAt(int nIndex)
		{
			// The indexer fails on a bad index before any server call is made.
			Api.Member m = this[nIndex];
			((selroToConnection)m_subset.Dimension.Connection).Proxy.DeleteReference(m_subset, m);
			base.RemoveAt(nIndex);
		}
		public override void RemoveAt(string id)
		{
			Api.CubeMember m;
			// An unknown id is ignored: no server call and no local change.
			if (TryGetValue(id, out m))
			{
				((selroToConnection)m_subset.Dimension.Connection).Proxy.DeleteReference(m_subset, m);
				base.RemoveAt(id);
			}
		}
		public override Api.CubeMember Add(string name)
		{
			throw new NotImplementedException();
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
