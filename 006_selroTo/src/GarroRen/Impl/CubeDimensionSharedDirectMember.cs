/*
 * Exposes one member of a database dimension as a root member of a cube dimension. Almost every
 * property, and Rename, ApplyChanges and Reset, forward to the referenced database member, so
 * changes made here land on that object. Children come from a
 * CubeDimensionSharedDirectChildrenMembers built over the referenced member's children. The
 * cube-side Parents list is looked up through HierarchyMemberFinder the first time it is read and
 * then kept.
 */
namespace selroTo.GarroRen.Impl
{
	using System;
	using selroTo.ProxyObjects;
	using selroTo.Api;
	using Member = selroTo.Api.Member;
	using CubeMember = selroTo.Api.CubeMember;
	using CubeDimension = selroTo.Api.CubeDimension;
	using Dimension = selroTo.Api.Dimension;
	using ReferencedMembers = selroTo.Api.ReferencedMembers;
	using ReferencedCubeMembers = selroTo.Api.ReferencedCubeMembers;
	using CubeAliasGroups = selroTo.Api.CubeAliasGroups;

	class CubeDimensionSharedDirectMember : NotifyObject, CubeMember, Member, IInlineDumpObject, InternalObject, InternalMember
	{
		protected CubeDimensionSharedDirect m_Dimension;
		protected Member m_ReferencedMember;
		protected CubeDimensionSharedDirectChildrenMembers m_Children;
		private CubeMember m_parent;
		private Arrays.CubeMembersArray m_parents;

		public CubeDimensionSharedDirectMember(CubeDimensionSharedDirect dimension, CubeAliasGroups ags, 
			Member ref_member)
		{
			m_Dimension = dimension;
			m_ReferencedMember = ref_member;
            // The children collection receives this object as its parent and later reads its
            // Dimension, so m_Dimension must be set before any child is built or added.
            m_Children = new CubeDimensionSharedDirectChildrenMembers(this, ref_member.Children, ags);
			// A member built by this constructor has no parent, so Parent returns null.
			m_parent = null;
		}

        public CubeDimensionSharedDirectMember(CubeDimensionSharedDirect dimension, CubeDimensionSharedHierarchyMember parent, CubeAliasGroups ags,
            Member ref_member)
        {
            m_parent = parent;
            m_Dimension = dimension;
            m_ReferencedMember = ref_member;
            m_Children = new CubeDimensionSharedDirectChildrenMembers(this, ref_member.Children, ags);
        }
		public CubeDimensionSharedDirect Dimension
		{
			get { return m_Dimension; }
		}

        public CubeDimensionSharedDirectChildrenMembers Children
        {
            get { return m_Children; }
        }

		public override string ToString()
		{
			return this.Id;
		}

		#region InternalObject Members
		public uint InternalId
		{
			get { return ((InternalObject)m_ReferencedMember).InternalId; }
		}
		#endregion

		#region Meta Members
		public string Id
		{
			get { return m_ReferencedMember.Id; }
		}

		public string Name
		{
			get { return m_ReferencedMember.Name; }
		}
	 
		public MetaType MetaType
		{
			get { return m_ReferencedMember.MetaType; }
		}

		public DateTime LastUpdated
		{
			get { return m_ReferencedMember.LastUpdated; }
		}
		#endregion

		#region INotifyObject Members
		public void Rename(string newName)
		{
			m_ReferencedMember.Rename(newName);
		}
		#endregion

		#region IResettable Members

		/// <summary>
		/// Only the referenced member and the children are reset. m_parents is left as it is, so
		/// Parents keeps returning the array it found before.
		/// </summary>
		public void Reset()
		{
			((IResettable)m_ReferencedMember).Reset();
			m_Children.Reset();
		}
		#endregion

		#region Member Members

		Dimension selroTo.Api.Member.Dimension
		{
			get { return this.Dimension; }
		}

        CubeDimension CubeMember.Dimension
        {
            get { return this.Dimension; }
        }

        public CubeMember Parent
        {
            get { return m_parent; }
        }

        Member selroTo.Api.Member.Parent
        {
            get { return this.Parent; }
        }

        public CubeMembersArray Parents
        {
            get
            {
                // The finder fills m_parents only while it is null. The search over the cube
                // dimension therefore runs on the first read, and later reads return the same
                // array.
                HierarchyMemberFinder.Parents(m_Dimension, (InternalMember)m_ReferencedMember, ref m_parents);
                return m_parents;
            }
        }

		MembersArray selroTo.Api.Member.Parents
		{
			// Through the Member interface the parents are those of the referenced database
			// member, not the cube-side ones that the public Parents returns.
			get { return m_ReferencedMember.Parents;  }
		}

		ReferencedMembers selroTo.Api.Member.Children
		{
			get 
			{
                return this.Children;
			}
		}

        ReferencedCubeMembers CubeMember.Children
        {
            get
            {
                return this.Children;
            }
        }

		public MemberType Type
		{
			get
			{
				return m_ReferencedMember.Type;
			}
			set
			{
				m_ReferencedMember.Type = value;
			}
		}

		public int Level
		{
			// Always 0, whatever the member's depth.
			get { return 0; }
		}

		public int MaxLevel
		{
			get { return m_ReferencedMember.MaxLevel; }
		}

		public double Weight
		{
			get
			{
				return m_ReferencedMember.Weight;
			}
			set
			{
				m_ReferencedMember.Weight = value;
			}
		}

		#endregion

		#region IComparable Members

		public int CompareTo(object obj)
		{
			return m_ReferencedMember.CompareTo(obj);
		}

		#endregion

        #region IDumpObject Members
        /// <summary>
        /// Writes this member's text line, then lets the children dump themselves one level deeper,
        /// with the offset extended by a pipe and a tab.
        /// </summary>
        public void Dump(IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(this.Text);
            ((IDumpCollection)this.Children).Dump(dumpWriter, offset + "|\t");
        }
        #endregion

		#region IInlineDumpObject Members

		public string Text
		{
			get { return DumpHelper.DumpValueTypes(this); }
		}

		#endregion

		#region IChangeable Members
		public void ApplyChanges()
		{
            // Forwards to the referenced member. This wrapper keeps no pending changes of its own,
            // and IsModified reads the same object.
            m_ReferencedMember.ApplyChanges();
		}
		
		public bool IsModified
		{
			get
			{
                return m_ReferencedMember.IsModified;
			}
		}
		#endregion

		#region InternalMember Members

		public string[] ParentsIds
		{
			get { return ((InternalMember)m_ReferencedMember).ParentsIds; }
		}

		#endregion
	}
}
