using System;
using System.Collections;
using System.Collections.Generic;
using selroTo.Api;
using selroTo.Arrays;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// A collection of CubeMember objects representing members of a dimension within a cube.
	/// </summary>
	/// <remarks>
	/// The CubeMembers objects can be used to add and delete member references to and from a cube, change member aliases in a cube, and access member information.
	/// </remarks>
	class CubeDimensionSharedWithOverrideMembers	:	ResettableIncrementalMetaCollection<CubeMember, MemberInfo, selroTo.Api.CubeMembersArray>, CubeMembers
	{
		/// <summary>
		/// All members of one cube dimension, loaded incrementally from the server per member or in
		/// full.
		/// </summary>
		internal CubeDimensionSharedWithOverrideMembers(CubeDimensionSharedWithOverride dimension, CubeDimensionSharedWithOverrideAliasGroups ags)
			:	base(dimension.Connection)
		{
			m_Dimension = dimension;
			// Aliases are resolved by searching every member of this collection.
			m_Resolver = new MemberAliasResolveAmongAllMembers<CubeMember, CubeAliasGroup>(this, ags);
		}
		/// <summary>
		/// Fetch the item in the collection according to it index (0-based)
		/// </summary>
		Member IMetaCollection<Member>.this[int index]
		{
			get { return this[index]; }
		}


		/// <summary>
		/// Fetch the item in the collection according to its ID.
		/// </summary>
		Member IMetaCollection<Member>.this[string id]
		{
			get { return this[id]; }
		}


		/// <summary>
		/// Fetch the item and its index by its ID.
		/// </summary>
		Member IMetaCollection<Member>.ItemEx(string id, out int index)
		{
			return ItemEx(id, out index);
		}



		/// <summary>
		/// Retrieve the index of the member the the collection by a mbr object.
		/// </summary>
		/// <param name="a">Compare with the mbr object specified.</param>
		/// <returns>The index of the mbr object, -1 is not found.</returns>
		int IMetaCollection<Member>.IndexOf(Member a)
		{
			return IndexOf(a.Id);
		}

		/// <summary>
		/// Determine if this collection contains a member as specified by another instance of such member.
		/// </summary>
		/// <param name="a">Comparing member</param>
		/// <returns>True if this collection contains such member.</returns>
		bool IMetaCollection<Member>.Contains(Member a)
		{
			return Contains(a.Id);
		}

		/// <summary>
		/// Retrieve the list
		/// </summary>
		IList<Member> IMetaCollection<Member>.List
		{
			get
			{
				// Loads the full list first so the copy is complete rather than only the members
				// fetched so far.
				LoadObjectList();

				// proxy for conversion to base type.
				List<Member> mbrs = new List<Member>(m_list.Count);

				foreach (CubeMember m in m_list)
					mbrs.Add(m);

				return mbrs;
			}
		}

		/// <summary>
		/// Complete full copy the objects of this collection, and retrieve from server if necessary (reset).
		/// </summary>
		/// <param name="dst">Destination object to receive object from this collection.</param>
		void	IMetaCollection<Member>.CopyTo(IList<Member> dst)
		{
			LoadObjectList();

			// The destination is cleared first, so anything it held is lost even if this
			// collection is empty.
			dst.Clear();

			foreach (CubeMember m in m_list)
				dst.Add(m);
		}

		/// <summary>
		/// Try get the meta object by ID
		/// </summary>
		/// <param name="id">Id of mbr to be found</param>
		/// <param name="m">Output value</param>
		/// <returns>True if found.</returns>
		bool	IMetaCollection<Member>.TryGetValue(string id, out Member m)
		{
			CubeMember	cm;

			if (TryGetValue(id, out cm))
			{
				m	= cm;
				return	true;
			}
			m = null;
			return	false;
		}

		public override string ContainingElementKind
		{
			get { return Localization.MEMBER; }
		}


		public override string TargetCollectionKind
		{
			get { return Localization.CUBE_ALL_MEMBERS; }
		}

		/// <summary>
		/// Interface implementaiton for IMbrs
		/// </summary>
		IEnumerator<Member> IEnumerable<Member>.GetEnumerator()
		{
			return new ProxyEnumerator<Member, CubeMember>(GetEnumerator());
		}

		/// <summary>
		/// Fetch the objects by a series of ID
		/// </summary>
		/// <param name="ids">The list of ID to search</param>
		/// <returns>A collection of found mbr, return empty collection (count = 0) if target has no entity of mbrs.</returns>
		IList<Member>	IMetaCollection<Member>.GetValues(IList<string> ids)
		{
			return	new List<Member>(GetValues(ids));
		}

		/// <summary>
		/// Add a member to the member collection, increasing the count of the member collection by one.
		/// </summary>
		public override	void Add(CubeMember item)
		{
			// Only members without an id are sent to the server; a member that already has one is
			// silently ignored and nothing is added locally.
			if (string.IsNullOrEmpty(item.Id))
			{
				try
				{
					((selroToConnection)m_Dimension.Connection).Proxy.AddItem(item);
				}
				catch
				{
					// The bare rethrow keeps the original stack; the id lookup below is skipped on
					// failure.
					throw;
				}


				((ResettableObject)item).Id= this[item.Name].Id;

				// An empty id after the lookup means the server did not create the item.
				if (string.IsNullOrEmpty(item.Id ) )
				{
					throw new garroRenException("exAddItemFailed", null, item.Name);
				}
			}
		}

		/// <summary>
		/// Remove a element at the specified index.
		/// </summary>
		/// <param name="nIndex">The index to the to-be-removed element in the collection.</param>
		public override	void		RemoveAt(int nIndex)
		{
			// Deleted on the server before the local removal, so a server failure leaves the
			// collection unchanged.
			CubeMember a = List[nIndex];

			((selroToConnection)m_Dimension.Connection).Proxy.Delete(a);

			base.RemoveAt(nIndex);
		}




		/// <summary>
		/// Remove a member object by id.
		/// </summary>
		/// <param name="id">The ID which has a corresponding mbr object to be removed</param>
		public override	void RemoveAt(string id)
		{
			CubeMember a;

			// An unknown id is ignored without error.
			if (TryGetValue(id, out a))
			{
				((selroToConnection)m_Dimension.Connection).Proxy.Delete(a);

				base.RemoveAt(id);
			}
		}




		/// <summary>
		/// Not supported; always returns null.
		/// </summary>
		public CubeMember NewItem(string name)
		{
			return	null;
		}

		/// <summary>
		/// Event when a mbr item is created.
		/// </summary>
		event selroTo.Api.NotifyCollectionHandler<Api.MembersArray> Api.INotifyCollection<Api.MembersArray>.OnAdd
		{
			add { throw new NotSupportedException(); }
			remove { throw new NotSupportedException(); }
		}

		event selroTo.Api.NotifyCollectionHandler<Api.MembersArray> Api.INotifyCollection<Api.MembersArray>.OnDelete
		{
			add { throw new NotSupportedException(); }
			remove { throw new NotSupportedException(); }
		}



		protected			CubeDimensionSharedWithOverride m_Dimension;
		/// <summary>
		/// Loads one member's info by id within this cube and dimension.
		/// </summary>
		protected override	MemberInfo				LoadObjectMeta(string memberId)
		{
			return	((selroToConnection)m_connection).Proxy.CubeDimMember(m_Dimension.Cube.Id, m_Dimension.Id, memberId);
		}


		protected override System.Collections.Generic.ICollection<MemberInfo>	LoadObjectsMeta()
		{
			return ((selroToConnection)m_connection).Proxy.CubeDimensionMembers(m_Dimension.Cube.Id, m_Dimension.Id);
		}

		protected override CubeMember CreateObject(MemberInfo mbi)
		{
			// The dimension decides which member class wraps each info.
			return m_Dimension.CreateMember(mbi);
		}


		/// <summary>
		/// Resolver for all member objects
		/// </summary>
		protected MemberAliasResolveAmongAllMembers<CubeMember, CubeAliasGroup> m_Resolver;
		public CubeMember Resolve(string idExpression)
		{
			return m_Resolver.Resolve(idExpression);
		}

		public CubeMember TryResolve(string idExpression)
		{
			return m_Resolver.TryResolve(idExpression);
		}

		public bool		TryResolve(string idExpression, out CubeMember	member)
		{
			return m_Resolver.TryResolve(idExpression, out member);
		}

		#region Members Interface



		Member IObjectResolve<Member>.Resolve(string idExpression)
		{
			return m_Resolver.Resolve(idExpression);
		}

		Member IObjectResolve<Member>.TryResolve(string idExpression)
		{
			return m_Resolver.TryResolve(idExpression);
		}

		bool IObjectResolve<Member>.TryResolve(string idExpression, out Member member)
		{
			CubeMember cm;
			if (m_Resolver.TryResolve(idExpression, out cm))
			{
				member = cm;
				return true;
			}
			member = null;
			return false;
		}

		void	Members.InsertAt(int index, Member member)
		{
			throw new NotSupportedException();
		}

		void	Members.InsertBefore(Member beforeMember, Member member)
		{
			throw new NotSupportedException();
		}

		void	Members.InsertBefore(string beforeMemberId, Member member)
		{
			throw new NotSupportedException();
		}

		Member Members.NewItem(string name)
		{
			return NewItem(name);
		}

		void	IEditableMetaCollection<Member>.Add(Member item)
		{
			this.Add((CubeMember)item);
		}
		#endregion
	}
}
