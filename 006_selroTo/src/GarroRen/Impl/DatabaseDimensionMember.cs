/*
 * Holds one member of a database dimension, keeping its type and weight locally and tracking
 * unsaved edits. The setters mark the member modified only when the value changes, and marking it
 * modified also updates the member's and the dimension's timestamps. ApplyChanges sends the member
 * through the connection proxy and clears the flag. Reset drops the cached parents and reloads the
 * type from the server.
 */
namespace selroTo.GarroRen.Impl
{
	using System;
	using selroTo.Api;

	class DatabaseDimensionMember : ResettableObject, Member, InternalMember
	{
		protected DatabaseDimension m_dimension;
		private DatabaseDimensionMember m_parent;
		protected MemberType m_Type;
		protected DatabaseDimensionChildrenMembers m_children;
		private Arrays.MembersArray m_parents;
		/// <summary>
		/// New members start with weight 1.0. Init does not read a weight, so this value stays
		/// until a caller sets it.
		/// </summary>
		private double m_fWeight = 1.0;
		private int maxLevel = 0;

		public DatabaseDimensionMember(DatabaseDimension dimension, MemberInfo mbi, DatabaseDimensionAliasGroups ags)
			: base(dimension.Connection, mbi, MetaType.Member)
		{
			m_dimension = dimension;
			m_children = new DatabaseDimensionChildrenMembers(m_dimension, this, ags);
			Init(mbi);
		}

		/// <summary>
		/// Used for a member that is not yet on the server. Init is not called, so the type stays
		/// at its default until it is set.
		/// </summary>
		public DatabaseDimensionMember(DatabaseDimension dimension, string name, DatabaseDimensionAliasGroups ags)
			: base(dimension.Connection, name, MetaType.Member)
		{
			m_dimension = dimension;
			m_children = new DatabaseDimensionChildrenMembers(m_dimension, this, ags);
		}

		public DatabaseDimensionMember(DatabaseDimension dimension, DatabaseDimensionMember parent, DatabaseDimensionAliasGroups ags)
			: base(dimension.Connection, MetaType.Member)
		{
			m_dimension = dimension;
			m_parent = parent;
			m_children = new DatabaseDimensionChildrenMembers(m_dimension, this, ags);
		}

		protected void Init(MemberInfo mbi)
		{
			m_Type = mbi.type;
		}

		public DatabaseDimension Dimension
		{
			get { return m_dimension; }
		}

		public override string ToString()
		{
			return m_strId;
		}

		public override void Dump(Api.IDumpWriter dumpWriter, string offset)
		{
			dumpWriter.Write(offset);
			dumpWriter.WriteLine(this.Text);
            ((IDumpCollection)Children).Dump(dumpWriter, offset + "|\t");
		}

		#region Member Members
		Dimension Member.Dimension
		{
			get { return m_dimension; }
		}

		public Member Parent
		{
			get { return m_parent; }
		}

		public MembersArray Parents
		{
			get 
			{
				HierarchyMemberFinder.Parents(m_dimension, this, ref m_parents);
                return m_parents;
			}
		}

		public ReferencedMembers Children
		{
			get { return m_children; }
		}

		public MemberType Type
		{
			get
			{
				return m_Type;
			}
			set
			{
				// Assigning the current value does nothing, so it neither marks the member
				// modified nor updates any timestamp.
				if (m_Type != value) {
					m_Type = value;
					IsModified = true;
				}
			}
		}

		public double Weight
		{
			get
			{
				return m_fWeight;
			}
			set
			{
				if (m_fWeight != value) {
					m_fWeight = value;
					IsModified = true;
				}
			}
		}

		public int Level
		{
			get { return 0; }
		}

		public int MaxLevel
		{
			get { return maxLevel; }
		}
		#endregion

		#region IComparable Members
		public int CompareTo(object obj)
		{
			if (obj is Member) {
				Member mbr = (Member)obj;
				// Orders members by Id with string.CompareTo, so a member with Id "A" sorts before
				// one with Id "B". Any argument that is not a Member throws.
				return this.m_strId.CompareTo(mbr.Id);
			}
			throw new System.Exception("Object is not a Member.");
		}
		#endregion

		#region InternalMember Members
		public string[] ParentsIds
		{
            get
            {
                // Queries the server on every read. HierarchyMemberFinder reads these ids only
                // while it builds a parents array.
                return ((selroToConnection)m_connection).Proxy.Parents(m_dimension.Id, this.Id);
            }
        }
		#endregion

		#region IChangeable Members

		public override bool IsModified
		{
			get
			{
				return m_nIsModified;
			}
			set
			{
				m_nIsModified = value;
				// Clearing the flag leaves the timestamps alone; only setting it to true stamps
				// both this member and its dimension.
				if (m_nIsModified) {
					UpdateTimestamp();
					m_dimension.UpdateTimestamp();
				}
			}
		}

		public void ApplyChanges()
		{
			if (IsModified) {
				((selroToConnection)this.Connection).Proxy.ApplyChanges(this);
				IsModified = false;
			}
		}

		#endregion

		#region IResettable Members
		public override void Reset()
		{
			// Dropping the cached array makes the next read of Parents search the hierarchy again.
			m_parents = null;
			MemberInfo mbi = ((selroToConnection)this.m_connection).Proxy.Member(m_dimension.Id, m_strId);
			Init(mbi);
		}
		#endregion
	}
}
