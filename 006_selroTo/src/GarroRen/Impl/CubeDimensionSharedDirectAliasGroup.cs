/*
 * Presents a database alias group inside a cube dimension. Identity and timestamp queries are
 * forwarded to the referenced group, while the alias collection and the dimension belong to the
 * cube side. The generic base stores the dimension and the referenced group. The concrete subclass
 * then creates the alias collection in its own constructor, and that collection reads the
 * dimension and group back through the Dimension and ReferencedAliasGroup properties. Lookups
 * between members and aliases go through the collection first and fall back to the dimension's
 * members.
 */
namespace selroTo.GarroRen.Impl
{
	using System;

	using selroTo.Api;
	using NotifyObject = selroTo.ProxyObjects.NotifyObject;
	using DumpHelper = selroTo.ProxyObjects.DumpHelper;

	/// <summary>
	/// For cube dimensions AliasGroups are read-only
	/// </summary>
	internal abstract class CubeDimensionSharedDirectAliasGroup<D, A> : NotifyObject, CubeAliasGroup, IResettable, InternalObject, IInlineDumpObject
		where D : ResettableObject, CubeDimension, ICubeMembersSource
		where A : CubeAliases, Aliases
	{
		protected D m_Dimension;
		protected AliasGroup m_ReferencedAliasGroup;
		/// <summary>
		/// Null until the derived constructor assigns it; Reset and both lookups dereference it.
		/// </summary>
		protected A m_Aliases;

		internal CubeDimensionSharedDirectAliasGroup(D dim, AliasGroup ref_ag)
		{
			m_Dimension = dim;
			m_ReferencedAliasGroup = ref_ag;
		}

		#region Meta Members

		public uint InternalId
		{
			// The referenced group is cast to InternalObject, so a group that does not implement
			// it makes this getter throw InvalidCastException.
			get { return ((InternalObject)m_ReferencedAliasGroup).InternalId; }
		}

		public string Id
		{
			get { return m_ReferencedAliasGroup.Id; }
		}

		public string Name
		{
			get { return m_ReferencedAliasGroup.Name; }
		}

		public MetaType MetaType
		{
			get { return m_ReferencedAliasGroup.MetaType; }
		}

		public DateTime LastUpdated
		{
			get { return m_ReferencedAliasGroup.LastUpdated; }
		}
		#endregion
		#region IResettableObject Members

		public void Reset()
		{
			((IResettable)m_Aliases).Reset();
		}

		#endregion
		#region AliasGroup Members

		CubeAliases CubeAliasGroup.Aliases
		{
			get { return m_Aliases; }
		}

		Aliases AliasGroup.Aliases
		{
			get { return m_Aliases; }
		}

		Dimension AliasGroup.Dimension
		{
			get { return m_Dimension; }
		}

		CubeDimension CubeAliasGroup.Dimension
		{
			get { return m_Dimension; }
		}

		public string MemberToAlias(string strMemberId)
		{
			CubeAlias ca = ((CubeAliases)m_Aliases).MemberToAlias(strMemberId);
			if (ca != null)
				return ca.Id;

			// When no alias exists for the member, the member Id itself is returned unchanged.
			return strMemberId;
		}

		public CubeMember AliasToMember(string strAlias)
		{
			CubeMember cm = ((CubeAliases)m_Aliases).AliasToMember(strAlias);
			if (cm != null)
				return cm;

			// With no alias match, the string is tried as a member Id in the dimension's members.
			return ((IMetaCollection<CubeMember>)m_Dimension.Members)[strAlias];
		}

		Member AliasGroup.AliasToMember(string strAlias)
		{
			return AliasToMember(strAlias);
		}

		#endregion
		#region Class Data

		public D Dimension
		{
			get { return m_Dimension; }
		}

		public AliasGroup ReferencedAliasGroup
		{
			get { return m_ReferencedAliasGroup; }
		}
		#endregion
		#region IInlineDumpObject Members

		public void Dump(IDumpWriter dumpWriter, string offset)
		{
			dumpWriter.Write(offset);
			dumpWriter.WriteLine(this.Text);
		}

		public string	Text
		{
			get { return DumpHelper.DumpValueTypes(this); }
		}

		#endregion
		// currently no children
	}

	internal class CubeDimensionSharedDirectAliasGroup : CubeDimensionSharedDirectAliasGroup<CubeDimensionSharedDirect, CubeDimensionSharedDirectAliasGroupAliases>
	{
		internal CubeDimensionSharedDirectAliasGroup(CubeDimensionSharedDirect dim, AliasGroup ref_ag)
			: base(dim, ref_ag)
		{
			m_Aliases = new CubeDimensionSharedDirectAliasGroupAliases(this);
		}
	}
}
