/*
 * Represents one member of a cube dimension's hierarchy by wrapping a database Member. Identity,
 * name, type, weight, level and change tracking are read from and written to the referenced
 * member. The wrapper keeps its own cube-level parent, set at construction and null for roots. It
 * also keeps its own children collection, built in the constructor from the referenced member's
 * Children and the cube alias groups. Parents is computed against the cube dimension, while the
 * plain Member interface returns the referenced member's parents. Reset and Dump pass from this
 * node down into its children.
 */
using System;
using selroTo;
using selroTo.ProxyObjects;
using selroTo.Arrays;
using selroTo.Api;
using Member = selroTo.Api.Member;
using CubeMember = selroTo.Api.CubeMember;
using CubeDimension = selroTo.Api.CubeDimension;
using Dimension = selroTo.Api.Dimension;
using ReferencedMembers = selroTo.Api.ReferencedMembers;
using ReferencedCubeMembers = selroTo.Api.ReferencedCubeMembers;
using CubeAliasGroups = selroTo.Api.CubeAliasGroups;
using MembersArray = selroTo.Api.MembersArray;
using CubeMembersArray = selroTo.Api.CubeMembersArray;

namespace selroTo.GarroRen.Impl
{
    class CubeDimensionSharedHierarchyMember : NotifyObject, CubeMember, IResettable, IInlineDumpObject, InternalObject, InternalMember
    {
        protected CubeDimension m_Dimension;
        protected Member m_ReferencedMember;
        protected CubeDimensionSharedDirectChildrenMembers m_Children;

        /// <summary>
        /// ref_member must not be null, because its Children are read here to build the child
        /// collection.
        /// </summary>
        public CubeDimensionSharedHierarchyMember(CubeDimension dimension, CubeMember parent, CubeAliasGroups ags, Member ref_member)
        {
            m_parent = parent;
            m_Dimension = dimension;
            m_ReferencedMember = ref_member;
            m_Children = new CubeDimensionSharedDirectChildrenMembers(this, ref_member.Children, ags);
        }

        #region InternalObject member

        /// <summary>
        /// The referenced member must implement InternalObject; otherwise the cast throws.
        /// </summary>
        public uint InternalId { get { return ((InternalObject)m_ReferencedMember).InternalId; } }

        #endregion

        #region Meta members
        public string Id { get { return m_ReferencedMember.Id; } }

        public string Name { get { return m_ReferencedMember.Name; } }

        public MetaType MetaType { get { return m_ReferencedMember.MetaType; } }

		public DateTime LastUpdated { get { return m_ReferencedMember.LastUpdated; } }
        #endregion

        #region Meta members
        public void Rename(string newName)
        {
            m_ReferencedMember.Rename(newName);
        }
        #endregion

        #region IResetable members
        /// <summary>
        /// Resets the referenced member first and then this wrapper's children; the referenced
        /// member must implement IResettable.
        /// </summary>
        public void Reset()
        {
            ((IResettable)m_ReferencedMember).Reset();
            m_Children.Reset();
        }
        #endregion

        #region Member Members

        private CubeMember m_parent;

        public CubeMember Parent { get { return m_parent; } }
        Member Member.Parent { get { return Parent; } }

        private selroTo.Arrays.CubeMembersArray m_parents;
        /// <summary>
        /// On every read, HierarchyMemberFinder.Parents fills m_parents by reference using the cube
        /// dimension, so the same cached field is updated and returned.
        /// </summary>
        public CubeMembersArray Parents
        {
            get
            {
                HierarchyMemberFinder.Parents(m_Dimension, (InternalMember)m_ReferencedMember, ref m_parents);
                return m_parents;
            }
        }
        /// <summary>
        /// Through the plain Member interface, parents come from the referenced database member
        /// rather than from the cube-level lookup above.
        /// </summary>
        MembersArray Member.Parents
        {
            get { return m_ReferencedMember.Parents; }
        }

        public MemberType Type
        {
            get { return m_ReferencedMember.Type; }
            set { m_ReferencedMember.Type = value; }
        }

        public CubeDimension Dimension
        {
            get { return m_Dimension; }
        }
        Dimension Member.Dimension
        {
            get { return Dimension; }
        }

        public override string ToString()
        {
            return Id;
        }

        ReferencedCubeMembers CubeMember.Children { get { return Children; } }

        ReferencedMembers Member.Children { get { return Children; } }

        #endregion

        public int Level
        {
            get { return m_ReferencedMember.Level; }
        }

        public int MaxLevel { get { return m_ReferencedMember.MaxLevel; } }

		public double Weight
		{
			get { return m_ReferencedMember.Weight; }
			set { m_ReferencedMember.Weight = value; }
		}
        public int CompareTo(object obj)
		{
            return m_ReferencedMember.CompareTo(obj);
		}

        #region IMember Members
        public CubeDimensionSharedDirectChildrenMembers Children
        {
            get { return m_Children; }
        }

        public Member ReferencedMember
        {
            get { return m_ReferencedMember; }
        }

        #endregion

        #region IDumpObject Members
        /// <summary>
        /// Writes this member's text after the given offset, then dumps the children one level
        /// deeper. With no starting offset, child lines begin with "|\t" and grandchild lines with
        /// "|\t|\t".
        /// </summary>
        public void Dump(IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(Text);
            ((IDumpCollection)Children).Dump(dumpWriter, offset + "|\t");
        }
        public string Text { get { return DumpHelper.DumpValueTypes(this); } }

        #endregion

        #region IChangeable Members
        public void ApplyChanges()
        {
            m_ReferencedMember.ApplyChanges();
        }

        public bool IsModified
        {
            get { return m_ReferencedMember.IsModified; }
        }
        #endregion

        #region notification stuff

		/// <summary>
		/// The referenced member must implement InternalMember; otherwise the cast throws.
		/// </summary>
		public string[] ParentsIds { get { return ((InternalMember)m_ReferencedMember).ParentsIds; } }
		#endregion
    }

}
