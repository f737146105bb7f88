/*
 * Defines the database-side hierarchy member. A DimensionHierarchyMember places a dimension member
 * at one point in a hierarchy by pairing it with a parent, a weight and its own child collection.
 * Identity, name, type, renaming and change tracking all go to the referenced member. The abstract
 * base supplies Level by walking the Parent chain and requires subclasses to provide ParentsIds.
 */
using System;
using selroTo;
using selroTo.Arrays;
using selroTo.Api;
using selroTo.GarroRen;
using selroTo.GarroRen.Impl;

namespace selroTo.GarroRen.Impl
{
	abstract class BaseHierarchyMember: InternalMember
	{
		/// <summary>
		/// Counts steps up the Parent chain: a root, whose Parent is null, gives 0, a child of a
		/// root gives 1, and that child's child gives 2.
		/// </summary>
		public int Level { get { int retVal = 0; for (Member cur = ((Member)this).Parent; cur != null; cur = cur.Parent) retVal++; return retVal; } }
		public abstract string[] ParentsIds { get; }
		// What CubeDimensionHierarchyMember overrides (selroTo compiles it over its own base): the member's own data.
		public virtual string Name { get { return ((Member)this).Name; } set { } }
		public virtual MetaType MetaType { get { return ((Member)this).MetaType; } set { } }
		public virtual uint InternalId { get { return ((InternalObject)this).InternalId; } set { } }
		public virtual DateTime LastUpdated { get { return ((Member)this).LastUpdated; } set { } }
		public virtual void LoadIdFromName() { }
	}

    class DimensionHierarchyMember : BaseHierarchyMember, Member, InternalObject
    {
        #region construction

        protected DatabaseDimension m_dimension;
        private int maxLevel;

        /// <summary>
        /// The children collection is created with this wrapper as parent, so each of its items
        /// reports this node as Parent.
        /// </summary>
        public DimensionHierarchyMember(DatabaseDimension dimension, Member parent, DatabaseDimensionAliasGroups ags, Member refMember)
        {
            m_dimension = dimension;
            m_parent = parent;
            m_refMember = refMember;
            m_Children = new DatabaseDimensionChildrenMembers(dimension, this, ags);
        }
        #endregion

        #region Member Members

        private Member m_parent;
        private Member m_refMember;
        protected DatabaseDimensionChildrenMembers m_Children;

        public Member Parent { get { return m_parent; } }
        /// <summary>
        /// Parents come from the referenced member, not from this wrapper's single Parent.
        /// </summary>
        public Api.MembersArray Parents { get { return m_refMember.Parents; } }

        public ReferencedMembers Children { get { return m_Children; } }

        #endregion

        #region Member Members

        /// <summary>
        /// Defaults to 1.0. The children collection sets it from the loaded info or the added item,
        /// while root wrappers keep 1.0.
        /// </summary>
        private double m_weight = 1.0;

        public double Weight
        {
            get { return m_weight; }
            set { m_weight = value; }
        }

        public Dimension Dimension
        {
            get { return m_dimension; }
        }

        public void Rename(string newName)
        {
            m_refMember.Rename(newName);
        }

        public MemberType Type
        {
            get { return m_refMember.Type; }
            set { m_refMember.Type = value; }
        }
        
        public int MaxLevel { get { return this.maxLevel; } }

        #endregion

        public int CompareTo(object obj)
        {
            return m_refMember.CompareTo(obj);
        }

        #region Meta Members

        public string Id { get { return m_refMember.Id; } }

        public string Name { get { return m_refMember.Name; } }

        public MetaType MetaType { get { return m_refMember.MetaType; } }

        /// <summary>
        /// The referenced member must implement InternalObject; otherwise the cast throws.
        /// </summary>
        public uint InternalId { get { return ((InternalObject)m_refMember).InternalId; } }

		public DateTime LastUpdated { get { return m_refMember.LastUpdated; } }

        #endregion

        #region IChangeable Members

        public void ApplyChanges()
        {
            m_refMember.ApplyChanges();
        }

        public bool IsModified
        {
            get { return m_refMember.IsModified; }
        }

        #endregion

        #region notification stuff

		public override string[] ParentsIds { get { return ((InternalMember)m_refMember).ParentsIds; } }

        /// <summary>
        /// Both events have empty accessors, so subscriptions are discarded and no deleted or
        /// updated notifications are raised through this object.
        /// </summary>
        event NotifyObjectHandler INotifyObject.OnDeleted
        { add { } remove { } }

        event NotifyObjectHandler INotifyObject.OnUpdated
        { add { } remove { } }
		#endregion
	}
}
