using System;
using System.Collections;
using System.Collections.Generic;
using selroTo.Api;
using selroTo.Arrays;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// A collection of CubeMember objects representing members of a subset within a cube dimension.
	/// </summary>
	/// <remarks>
	/// The Members object can be used to add and delete member references to a subset within a cube dimension, and to access member information.
	/// </remarks>
	abstract class CubeDimensionSubsetMembers<S,AGS>	:	ResettableMetaCollection<CubeMember, MemberInfo, selroTo.Api.CubeMembersArray>, ReferencedCubeMembers
		where	S : ResettableObject, CubeSubset
		where	AGS : class, CubeAliasGroups
	{
		protected	S m_Subset;

		/// <summary>
		/// Members of one subset; references to dimension members, loaded as a whole set.
		/// </summary>
		internal CubeDimensionSubsetMembers(S subset, AGS ags) :	base(subset.Connection)
		{
			m_Subset = subset;
			// Aliases are resolved only among the members in this subset, not the whole dimension.
			m_Resolver = new MemberAliasResolveAmongSetOfMembers<CubeMember, CubeAliasGroup>(this, ags);
		}

		/// <summary>
		/// Resolver for all member objects
		/// </summary>
		protected MemberAliasResolveAmongSetOfMembers<CubeMember, CubeAliasGroup> m_Resolver;
		public CubeMember Resolve(string idExpression)
		{
			return m_Resolver.Resolve(idExpression);
		}

		public CubeMember TryResolve(string idExpression)
		{
			return m_Resolver.TryResolve(idExpression);
		}

		public bool TryResolve(string idExpression, out CubeMember member)
		{
			return m_Resolver.TryResolve(idExpression, out member);
		}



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

		#region Sub Meta Access



		/// <summary>
		/// Fetch the item in the collection according to it index (0-based)
		/// </summary>
		Member IMetaCollection<Member>.this[int index]
		{
			get	{ return this[index];}
		}

		/// <summary>
		/// Fetch the item in the collection according to its ID.
		/// </summary>
		Member IMetaCollection<Member>.this[string id]
		{
			get	{ return this[id];}
		}

		/// <summary>
		/// Fetch the item and its index by its ID.
		/// </summary>
		Member IMetaCollection<Member>.ItemEx(string id, out int index)
		{
			return	ItemEx(id, out index);
		}

		

		/// <summary>
		/// Retrieve the index of the member the the collection by a mbr object.
		/// </summary>
		/// <param name="a">Compare with the mbr object specified.</param>
		/// <returns>The index of the mbr object, -1 is not found.</returns>
		int IMetaCollection<Member>.IndexOf(Member a)
		{
			return	IndexOf(a.Id);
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
				// Forces a load so the returned copy holds all subset members.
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
		void IMetaCollection<Member>.CopyTo(IList<Member> dst)
		{
			LoadObjectList();

			// The destination is cleared before copying.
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
		bool IMetaCollection<Member>.TryGetValue(string id, out Member m)
		{
			CubeMember cm;

			if (TryGetValue(id, out cm))
			{
				m = cm;
				return true;
			}
			m = null;
			return false;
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


		#endregion // Sub Meta Access

		Member IRefMetaCollection<Member>.Add(string name)
		{
			return Add(name);
		}

		void IEditableMetaCollection<Member>.Add(Member item)
		{
			this.Add((CubeMember)item);
		}


		protected override System.Collections.Generic.ICollection<MemberInfo> LoadObjectsMeta()
		{
			// Passes 0 and -1 as the range arguments to request the subset's members from the
			// server.
			return ((selroToConnection)m_connection).Proxy.CubeDimSubsetMembers(m_Subset.Dimension.Cube.Id, m_Subset.Dimension.Id, m_Subset.Id, 0, -1);
		}

		public override string ContainingElementKind
		{
			get { return Localization.MEMBER; }
		}


		public override string TargetCollectionKind
		{
			get { return Localization.CUBE_SUBSET_MEMBERS; }
		}


		/// <summary>
		/// Add a member to the member collection, increasing the count of the member collection by one.
		/// </summary>
		public override void Add(CubeMember item)
		{
			// Only members already in the owning dimension may be referenced; others throw.
			if (m_Subset.Dimension.Members.Contains(item))
			{
				((selroToConnection)Connection).Proxy.AddReferenceItem(m_Subset, item);

				if (!EmptyCache)
					base.Add(item);
			}
			else
			{
				throw new garroRenException("exRefObjectNotExist");
			}
		}


		/// <summary>
		/// Remove a element at the specified index.
		/// </summary>
		/// <param name="nIndex">The index to the to-be-removed element in the collection.</param>
		public override void RemoveAt(int nIndex)
		{
			// Reads through List, which loads the members first, then removes the reference on the
			// server before removing locally.
			Member a = this.List[nIndex];

			((selroToConnection)Connection).Proxy.DeleteReference(m_Subset, a);

			base.RemoveAt(nIndex);
		}

		/// <summary>
		/// Remove a member object by id.
		/// </summary>
		/// <param name="id">The ID which has a corresponding mbr object to be removed</param>
		public override	void RemoveAt(string id)
		{
			CubeMember a;
			// An id not in the subset is ignored without error.
			if (TryGetValue(id, out a))
			{
				((selroToConnection)Connection).Proxy.DeleteReference(m_Subset, a);


				base.RemoveAt(id);
			}
		}

		/// <summary>
		/// Create a new member
		/// </summary>
		/// <param name="name">The name to mbr to be added</param>
		/// <remarks>
		/// This method actually does nothing and return null.
		/// </remarks>
		public CubeMember Add(string name)
		{
			// Always returns null; no member is created.
			return	null;
		}





		#region IFixMetas Members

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

		#endregion
	}
}
