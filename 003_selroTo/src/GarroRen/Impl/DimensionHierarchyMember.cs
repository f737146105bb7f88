/*
 * Represents one node of a dimension's hierarchy tree that wraps a regular dimension member.
 * Identity, name, type, parents and change state are forwarded to the wrapped member, while
 * weight, max level and the new and persistent flags belong to the node. A node is either built
 * directly around a known member or produced through CreateReadCreator and Read, which fill the
 * member from a DTO received over the connection. ApplyChanges first applies the wrapped member
 * and then sends this node through the proxy.
 */
using System;

using selroTo.Arrays;
using selroTo.Tcp;
using selroTo.Tcp.DTO;
using selroTo.Tcp.RW;
using Api = selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Dimension hierarchy member.<br/>
	/// Represents a part of member's family tree: member and it's children
	/// and sub-children.<br/>
	/// Use this instance to perform hierarchy management:<br/>
	/// get children, add child, rename etc.<br/>
	/// Also, read-only properties such as Id, Name, InternalId, etc.
	/// are available,<br/>
	/// but it is recommended to use the correspondent properties on CubeMember object.
	/// </summary>
	internal class DimensionHierarchyMember : BaseHierarchyMember, Api.Member, InternalObject, InternalMember, IReadCreator
	{
		#region Constructor

		protected DatabaseDimension m_dimension;
		private Api.Member m_parent;
		protected DatabaseDimensionChildrenMembers m_Children;
		private Api.Member m_refMember;
		private int maxLevel;
		private DatabaseDimensionAliasGroups m_ags;
		private string m_strName;
		private bool isNew;
		private bool isPersistent;
		/// <summary>
		/// Nodes start with weight 1.0 unless Read supplies a value from the server.
		/// </summary>
		private double m_weight = 1.0;

		public DimensionHierarchyMember(DatabaseDimension dimension, Api.Member parent, DatabaseDimensionAliasGroups ags, Api.Member refMember)
		{
			this.m_dimension = dimension;
			this.m_parent = parent;
			this.m_refMember = refMember;
			this.m_Children = new DatabaseDimensionChildrenMembers(dimension, this, ags);
		}

		#region self referencing delegation

		public Api.Member Parent
		{
			get { return m_parent; }
		}

		public Api.MembersArray Parents
		{
			get
			{
				return m_refMember.Parents;
			}
		}
		
		public Api.ReferencedMembers Children
		{
			get { return m_Children; }
		}

		public double Weight
		{
			get
			{
				return m_weight;
			}
			set
			{
				m_weight = value;
			}
		}

		public Api.Dimension Dimension
		{
			get
			{
				return m_dimension;
				}
		}

		public void Rename(string newName)
		{
			m_refMember.Rename(newName);
		}

		public Api.MemberType Type
		{
			get { return m_refMember.Type; }
			set { m_refMember.Type = value; }
		}

		public int MaxLevel
		{
			get
			{
				return maxLevel;
			}
		}

		#endregion

		public int CompareTo(object obj)
		{
			return m_refMember.CompareTo(obj);
		}

		public void ApplyChanges()
		{
			// The wrapped member is applied before the hierarchy node is sent to the server.
			m_refMember.ApplyChanges();
			((selroToConnection)m_dimension.Connection).Proxy.ApplyChanges(this);
		}

		public bool IsModified
		{
			get { return m_refMember.IsModified; }
		}

		#region InternalMember
		public override string[] ParentsIds
		{
			get { return ((InternalMember)m_refMember).ParentsIds; }
		}
		#endregion
		#endregion

		#region Helper methods

		/// <summary>
		/// Special ctor used by CreateReadCreator and CreateReader
		/// </summary>
		protected DimensionHierarchyMember(DatabaseDimension dimension, Api.Member parent, DatabaseDimensionAliasGroups ags)
			: base(1u)
		{
			// Leaves the wrapped member and the children collection unset; Read assigns both.
			this.m_dimension = dimension;
			this.m_parent = parent;
			this.m_ags = ags;
		}
		#endregion

		#region Meta

		/// <summary>
		/// Returns member's name
		/// </summary>
		public override string Id
		{
			get { return m_refMember.Id; }
		}

		/// <summary>
		/// Returns member's name
		/// </summary>
		public override string Name
		{
			get { return m_refMember.Name; }
			set { this.m_strName = value; }
		}

		/// <summary>
		/// Returns the referenced member's meta type
		/// </summary>
		public override Api.MetaType MetaType
		{
			get { return m_refMember.MetaType; }
			// The setter is ignored; the value always comes from the wrapped member.
			set { }
		}

		public override uint InternalId
		{
			get { return ((InternalObject)m_refMember).InternalId; }
			set { }
		}
		public override DateTime LastUpdated
		{
			get { return m_refMember.LastUpdated; }
			set { }
		}
		#endregion

		#region InternalObject

		public override void LoadIdFromName()
		{
		}

		#endregion

		#region Write

		public override void Write(Writer writer)
		{
			// Field order must match what the server reads: dimension id, weight, aggregate flag,
			// new flag, persistent flag, then the base meta fields.
			writer.Write(m_dimension.InternalId);
			writer.Write(m_weight);
			writer.Write(Type == Api.MemberType.Aggregate);
			writer.Write(isNew);
			writer.Write(isPersistent);
			base.Write(writer);
		}

		public override void Read(Reader reader)
		{
			// The DTO uses this node's property mask to decide which fields it reads.
			Tcp.DTO.Member member = new Tcp.DTO.Member(propertyMask);
			member.Read(reader);
			this.isNew = member.IsNew;
			this.isPersistent = member.IsPersistent;
			this.m_weight = member.Weight;
			// MaxLevel is optional in the DTO; when it is absent the node keeps its current value,
			// 0 on a fresh reader.
			if (member.MaxLevel != null)
				this.maxLevel = (Int32)member.MaxLevel;

			// Obtains the dimension member for the DTO through the dimension, then rebuilds the
			// children so they hang off this node.
			m_refMember = m_dimension.EnsureMember(member);
			this.m_Children = new DatabaseDimensionChildrenMembers(this.m_dimension, this, this.m_ags);
		}

		public static IReadCreator CreateReadCreator(DatabaseDimension dimension, Api.Member parent, DatabaseDimensionAliasGroups ags)
		{
			return new DimensionHierarchyMember(dimension, parent, ags);
		}

		public IRead CreateReader()
		{
			// Copies the property mask so each new reader reads the same set of fields as this
			// node.
			return new DimensionHierarchyMember(m_dimension, m_parent, m_ags) { propertyMask = this.propertyMask };
		}

		Api.MetaType IReadCreator.MetaType
		{
			// Objects read through this creator are typed as members, even though the node's own
			// MetaType comes from the wrapped member.
			get { return Api.MetaType.Member; }
		}
		#endregion
	}
}
