/*
 * Holds the root members of a cube-specific dimension. Root infos come from the proxy's
 * CubeDimRoots call for the cube and dimension ids. Each info is wrapped as a hierarchy member
 * with a null parent around the member the dimension ensures for it. Alias resolution is delegated
 * to a resolver searching this collection with the dimension's alias groups. The Member-typed
 * interface members forward to the CubeMember-typed ones, and adds and removals go through the
 * connection proxy before the local collection is touched.
 */
using selroTo.Arrays;
using System;
using System.Collections.Generic;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	internal class CubeDimensionSpecificRootMembers
		:	ResettableMetaCollection<CubeMember, MemberInfo, Api.CubeMembersArray>
		,	ReferencedCubeMembers
	{
        protected CubeDimensionSpecific m_Dimension;
		/// <summary>
		/// Built over this collection, so Resolve and TryResolve search among the root members.
		/// </summary>
		protected MemberAliasResolveAmongSetOfMembers<CubeMember, CubeAliasGroup> m_Resolver;
		protected CubeAliasGroups m_ags;

        internal CubeDimensionSpecificRootMembers(
            CubeDimensionSpecific dimension, 
            CubeDimensionSpecificAliasGroups ags)
            : base(dimension.Connection)
        {
            this.m_Dimension = dimension;
			this.m_ags = ags;
			this.m_Resolver = new MemberAliasResolveAmongSetOfMembers<CubeMember, CubeAliasGroup>(this, this.m_ags);
		}
		#region IObjectResolve
		public CubeMember Resolve(string idExpression)
		{
			return (this.m_Resolver.Resolve(idExpression));
		}

		public CubeMember TryResolve(string idExpression)
		{
			return (this.m_Resolver.TryResolve(idExpression));
		}
		public Boolean TryResolve(string idExpression, out CubeMember member)
		{
			return (this.m_Resolver.TryResolve(idExpression, out member));
		}

		Member IObjectResolve<Member>.Resolve(string idExpression)
		{
			return (this.m_Resolver.Resolve(idExpression));
		}

		Member IObjectResolve<Member>.TryResolve(string idExpression)
		{
			return (this.m_Resolver.TryResolve(idExpression));
		}
		/// <summary>
		/// An out CubeMember argument cannot bind to an out Member parameter, so the result is
		/// received locally and then assigned.
		/// </summary>
		Boolean IObjectResolve<Member>.TryResolve(string idExpression, out Member member)
		{
			CubeMember m;
			if (this.m_Resolver.TryResolve(idExpression, out m)) { member = m; return (true); };
			member = null; return (false);
		}
		#endregion

		#region Overrides of BaseMetaCollection


		Member IMetaCollection<Member>.this[int index]
		{
			get
			{
				return (this[index]);
			}
		}

		Member IMetaCollection<Member>.this[string id]
		{
			get
			{
				return (this[id]);
			}
		}



		Member IMetaCollection<Member>.ItemEx(string id, out int index)
		{
			return (this.ItemEx(id, out index));
		}

		int IMetaCollection<Member>.IndexOf(Member item)
		{
			// Matches by Id, not by reference. Contains below does the same.
			return (this.IndexOf(item.Id));
		}

		IList<Member> IMetaCollection<Member>.List
		{
			get
			{
				// Loads the list first, then copies it into a new list. Callers get a snapshot,
				// and changing it does not affect the collection.
				this.LoadObjectList();
				List<Member> a_res = new List<Member>(this.m_list.Count);
				foreach (CubeMember m in this.m_list)
				{
					a_res.Add(m);
				}
				return (a_res);
			}
		}

		bool IMetaCollection<Member>.Contains(Member item)
		{
			return (this.Contains(item.Id));
		}

		void IMetaCollection<Member>.CopyTo(IList<Member> dst)
		{
			this.LoadObjectList();
			// Any existing contents of dst are replaced.
			dst.Clear();
			foreach (CubeMember m in this.m_list)
			{
				dst.Add(m);
			}
		}

		bool IMetaCollection<Member>.TryGetValue(string id, out Member m)
		{
			CubeMember cm;
			if (this.TryGetValue(id, out cm)) { m = cm; return (true); }
			m = null; return (false);
		}

		IEnumerator<Member> IEnumerable<Member>.GetEnumerator()
		{
			return (new ProxyEnumerator<Member, CubeMember>(this.GetEnumerator()));
		}

		IList<Member> IMetaCollection<Member>.GetValues(IList<string> ids)
		{
			return ((IList<Member>)this.GetValues(ids));
		}

		Member IRefMetaCollection<Member>.Add(string name)
		{
			return (this.Add(name));
		}

		void IEditableMetaCollection<Member>.Add(Member item)
		{
			this.Add((CubeMember)item);
		}
		#endregion

		#region Overrides of MetaCollection<CubeMember,MemberInfo,CubeMemberInfoA,CubeMembersArray>
        protected override System.Collections.Generic.ICollection<MemberInfo> LoadObjectsMeta()
        {
            return ((selroToConnection)this.m_connection).Proxy.CubeDimRoots(this.m_Dimension.Cube.Id, this.m_Dimension.Id);
        }

		protected override CubeMember CreateObject(MemberInfo mbi)
        {
            // A null parent marks the wrapper as a root. The wrapped member is the one the
            // dimension ensures for this info.
            return(new CubeDimensionHierarchyMember(null, this.m_ags, this.m_Dimension.EnsureMember(mbi)));
        }
        #endregion

		#region Implementation of ICollectionDescription

		public override string ContainingElementKind
		{
			get
			{
				return Localization.MEMBER;
			}
		}

		public override string TargetCollectionKind
		{
			get
			{
				return Localization.CUBE_ROOT_MEMBERS;
			}
		}
		#endregion

		#region Overrides of EditableMetaCollection

		public override void Add(CubeMember item)
		{
			// Only items without an Id are sent to the proxy. An item that already has an Id
			// passes through without any call.
			if (String.IsNullOrEmpty( item.Id))
			{
				try
				{
                    ((selroToConnection)this.m_Dimension.Database.Connection).Proxy.AddItem(item);
				}
				catch
				{
					throw;
				}
				((ResettableObject)item).Id = this[item.Name].Id;

				if (String.IsNullOrEmpty(item.Id))
					throw new garroRenException("exAddItemFailed", null, item.Name);
			}
		}

		public override void RemoveAt(int nIndex)
		{
			CubeMember m = this.List[nIndex];
			((selroToConnection)this.m_Dimension.Database.Connection).Proxy.Delete(m);

			base.RemoveAt(nIndex);
		}

		public override void RemoveAt(string id)
		{
			CubeMember m;
			// An unknown id does nothing and throws nothing.
			if (this.TryGetValue(id, out m))
			{
				((selroToConnection)this.m_Dimension.Database.Connection).Proxy.Delete(m);

				base.RemoveAt(id);
			}
		}
		#endregion

		#region Implementation of IRefMetaCollection



		public CubeMember Add(string name)
		{
			return (null);
		}


		event NotifyCollectionHandler<Api.MembersArray> INotifyCollection<Api.MembersArray>.OnAdd
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		event NotifyCollectionHandler<Api.MembersArray> INotifyCollection<Api.MembersArray>.OnDelete
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}
		#endregion
	}
}
