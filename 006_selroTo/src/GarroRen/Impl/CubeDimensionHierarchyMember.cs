/*
 * Places a referenced cube member at a position in a hierarchy, with its own parent and its own
 * children collection. Name, type, id, dimension and timestamps are read from the referenced
 * member, and renames and type changes are passed to it. Weight is kept on this wrapper, and only
 * a real change to it sets the local modified flag. ApplyChanges sends this wrapper to the
 * connection proxy when either the local flag or the referenced member reports a change, and then
 * clears only the local flag.
 */
using System;
using selroTo.Api;
using selroTo.Arrays;

namespace selroTo.GarroRen.Impl
{
	internal class CubeDimensionHierarchyMember : BaseHierarchyMember, CubeMember, IChangeable
	{
		/// <summary>
		/// Parent within this hierarchy. Root members in the root collection are built with null
		/// here.
		/// </summary>
		private CubeDimensionHierarchyMember m_parent = null;
		private CubeMember m_refMember = null;
        /// <summary>
        /// Built with this node as owner and the alias groups passed in, so child lookups resolve
        /// aliases against the same groups.
        /// </summary>
        private CubeDimensionHierarchyChildrenMembers m_children;
        private bool m_isModified = false;
        private double m_fWeight = 1;

		public CubeDimensionHierarchyMember(
			CubeDimensionHierarchyMember parent,
			CubeAliasGroups ags,
			CubeMember member)
		{
			this.m_refMember = member;
			this.m_parent = parent;

            this.m_children = new CubeDimensionHierarchyChildrenMembers(this,ags);
		}

		#region Member Members

		public CubeMember Member
		{
			get { return this.m_refMember; }
		}

		/// <summary>
		/// Gives the hierarchy parent. Member.Parents below gives the referenced member's parent
		/// list, so the two need not agree.
		/// </summary>
		Member Member.Parent
		{
			get { return this.Parent; }
		}

		Api.MembersArray Member.Parents
		{
			get { return (selroTo.Api.MembersArray)this.m_refMember.Parents; }
		}

		public CubeMember Parent
		{
			get { return this.m_parent; }
		}

		public Api.CubeMembersArray Parents
		{
			get { return this.m_refMember.Parents; }
		}

		public ReferencedCubeMembers Children
		{
			get { return this.m_children; }
		}

		public CubeDimension Dimension
		{
			get { return this.m_refMember.Dimension; }
		}

        ReferencedMembers Member.Children
        {
            get { return this.m_children; }
        }

        public Double Weight
        {
            get
            {
                return (this.m_fWeight);
            }
            // Assigning the current value leaves IsModified unchanged. With weight 1, setting 1
            // does nothing, while setting 0.5 stores it and marks the wrapper modified.
            set
            {
                if (this.m_fWeight != value)
                {
                    this.m_fWeight = value;
                    this.m_isModified = true;
                }
            }
        }

        public Int32 MaxLevel
        {
            get
            {
                return (this.m_refMember.MaxLevel);
            }
        }

		Dimension Member.Dimension
		{
			get { return this.Dimension; }
		}

		#endregion

		#region BaseMember Members

		/// <summary>
		/// Assignments to Name are discarded. Renaming goes through Rename, which acts on the
		/// referenced member.
		/// </summary>
		public override String Name { get { return this.m_refMember.Name; } set { } }

		public void Rename(string newName)
		{
			m_refMember.Rename(newName);
		}

		public MemberType Type
		{
			get { return this.m_refMember.Type; }
			set { this.m_refMember.Type = value; }
		}

		#endregion

		#region Meta Members
		public String Id
		{
			get { return this.m_refMember.Id; }
		}

		public override MetaType MetaType
		{
			get { return this.m_refMember.MetaType; }
			set { }
		}
		#endregion

		#region Identity Members
		public override UInt32 InternalId
		{
			// Needs the referenced member to also be an InternalObject, or the cast throws
			// InvalidCastException. The setter ignores its value.
			get { return ((InternalObject)this.m_refMember).InternalId; }
			set { }
		}
		#endregion

		#region InternalObject Members

		public override DateTime LastUpdated
		{
			get { return this.m_refMember.LastUpdated; }
			set { }
		}

		public override void LoadIdFromName()
		{
		}

		#endregion

		#region IComparable Members

		public Int32 CompareTo(object obj)
		{
			return this.m_refMember.CompareTo(obj);
		}

		#endregion

		#region IChangeable Members

        /// <summary>
        /// The proxy gets the wrapper rather than the referenced member. Only the local flag is
        /// reset here, so afterwards IsModified still reflects whatever the referenced member
        /// reports.
        /// </summary>
        public void ApplyChanges()
        {
			if (this.IsModified)
			{
                ((selroToConnection)this.m_refMember.Dimension.Database.Connection).Proxy.ApplyChanges(this);
				this.m_isModified = false;
			}
        }

		public Boolean IsModified
		{
				get
				{
					return (this.m_isModified || this.m_refMember.IsModified);
				}
		}

		#endregion


		public override String[] ParentsIds
		{
			get
			{
				// Needs the referenced member to be an InternalMember, or the cast throws.
				return ((InternalMember)this.m_refMember).ParentsIds;
			}
		}

		#region INotifyObject Members

		event NotifyObjectHandler INotifyObject.OnDeleted
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		event NotifyObjectHandler INotifyObject.OnUpdated
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		#endregion
	}
}
