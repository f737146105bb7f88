using System;
using selroTo.Api;
using selroTo.ProxyObjects;
using selroTo.Arrays;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// A class getting the member from the grandparent directly whilst being shared by a CubeDimensionSharedWithOverride class instance.
	/// </summary>
	/// <remarks>
	/// This class is different in the sense that it directly uses the member in grandparent to manageits parent and children members.
	/// </remarks>
	class CubeDimensionSharedWithOverrideDirectReferencedMember : Resettable, Api.CubeMember, InternalMember
	{
		protected	CubeDimensionSharedWithOverride	m_Dimension;
		protected	Api.Member							m_ReferencedMember;
		protected	CubeDimensionSharedWithOverrideDirectReferencedChildrenMembers	m_Children;
		/// <summary>
		/// Never assigned after the constructor, so Parent always returns null.
		/// </summary>
		private		Api.CubeMember						m_parent;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dimension">The grandparent dimension</param>
		/// <param name="ags">The collection of alias groups for the cube</param>
		/// <param name="ref_member">The reference member in the grandparent dimension</param>
		internal CubeDimensionSharedWithOverrideDirectReferencedMember(CubeDimensionSharedWithOverride dimension, CubeDimensionSharedWithOverrideAliasGroups ags, Api.Member ref_member)
			: base(dimension.Connection)
		{
			m_Dimension         = dimension;
			m_ReferencedMember  = ref_member;
			// Children are managed by a collection that reads the grandparent member directly.
			m_Children          = new CubeDimensionSharedWithOverrideDirectReferencedChildrenMembers(this, ags);
			m_parent            = null;
		}

		#region interface CubeMember

		/// <summary>
		/// Get the internal id
		/// </summary>
		/// <remarks>
		/// Internal use.
		/// </remarks>
		public uint InternalId
		{
			get
			{
				// Unlike the override wrapper, ids come from the referenced member, so they always
				// match the source dimension.
				return ((InternalObject)(object)m_ReferencedMember).InternalId;
			}
		}


		/// <summary>
		/// Get the id/expression
		/// </summary>
		public string Id
		{
		    get
		    {
		        return m_ReferencedMember.Id;
		    }
		}



        /// <summary>
        /// Get the name
        /// </summary>
	    public string Name
		{
			get
			{
		        return m_ReferencedMember.Name;
		    }
		}


		/// <summary>
		/// Get the meta type of the referenced member.
		/// </summary>
	    public selroTo.Api.MetaType MetaType
	    {
			get
			{
				return	m_ReferencedMember.MetaType;
			}
		}


        public System.DateTime LastUpdated
        {
			get
			{
				return	m_ReferencedMember.LastUpdated;
			}
        }


		/// <summary>
		/// Rename the object
		/// </summary>
		/// <param name="newName">The new name for the object</param>
		public void Rename(string newName)
		{
			m_ReferencedMember.Rename(newName);
		}


		/// <summary>
		/// Only the referenced member is reset; the cached parents array stays.
		/// </summary>
		public override void Reset()
		{
			((IResettable)m_ReferencedMember).Reset();
		}


		/// <summary>
		/// Member type
		/// </summary>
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



		/// <summary>
		/// Get the Dimension Id
		/// </summary>
		public string DimensionId
		{
			get { return	m_Dimension.Id; }
		}



		/// <summary>
		/// Get the dimension the member belongs.
		/// </summary>
		Api.Dimension Api.Member.Dimension
		{
			get
			{
				return m_Dimension;
			}
		}



		/// <summary>
		/// Get the dimension the member belongs.
		/// </summary>
		Api.CubeDimension Api.CubeMember.Dimension
		{
			get
			{
				return	m_Dimension;
			}
		}


		/// <summary>
		/// Allow to retrieve all parents of a member in its context.
		/// </summary>
		public selroTo.Api.CubeMembersArray Parents
		{
			get
			{
				// Parents are found in this cube dimension keyed by the source member and cached
				// in m_parents across calls.
				HierarchyMemberFinder.Parents(m_Dimension, (InternalMember)m_ReferencedMember, ref m_parents);

				return	m_parents;
			}
		}



		private	selroTo.Arrays.CubeMembersArray	m_parents;

		#endregion // interface CubeMember







		/// <summary>
		///Text for debug display.
		/// </summary>
		public override	string ToString()
		{
			return	m_ReferencedMember.ToString();
		}

		/// <summary>
		/// Compare the referenced member with another object.
		/// </summary>
		/// <param name="obj">The object for comparison.</param>
		public int CompareTo(Object obj)
		{
			// Comparison is delegated wholly to the source member, so its rules for non-member
			// arguments apply.
			return	m_ReferencedMember.CompareTo(obj);
		}





		/// <value>Return the dimension</value>
		public CubeDimensionSharedWithOverride Dimension
		{
			get
			{
				return	m_Dimension;
			}
		}



		public void		Dump(IDumpWriter dumpWriter, string offset)
		{
			dumpWriter.Write(offset);
			dumpWriter.WriteLine(this.Text);
		}


		public string Text
		{
			get
			{
				return	DumpHelper.DumpValueTypes(this);
			}
		}

		/// <summary>
		/// Apply changes of the referenced member.
		/// </summary>
		public void		ApplyChanges()
		{
			m_ReferencedMember.ApplyChanges();
		}



		/// <summary>
		/// Is the referenced member modified?
		/// </summary>
		public	bool	IsModified
		{
			get
			{
				return	m_ReferencedMember.IsModified;
			}
		}

		/// <summary>
		/// Returns the children of the member.
		/// </summary>
		public Api.ReferencedCubeMembers	Children
		{
			get
			{
				return	m_Children;
			}
		}



		/// <summary>
		/// Returns a member that is a parent of the current member.
		/// </summary>
		public Api.CubeMember Parent
		{
			get
			{
				return m_parent;
			}
		}

		/// <summary>
		/// The depth or level number of the current member in the dimension hierarchy structure.
		/// </summary>
		public int Level
		{
			get
			{
				return	m_ReferencedMember.Level;
			}
		}


		/// <summary>
		/// The maximum depth or level number of the dimension hierarchy structure.
		/// </summary>
		public int MaxLevel
		{
			get
			{
				return	m_ReferencedMember.MaxLevel;
			}
		}


		/// <value>The weight of the member used in weighting calculations.</value>
		public double Weight
		{
			get
			{
				return	m_ReferencedMember.Weight;
			}
			set
			{
				m_ReferencedMember.Weight	= value;
			}
		}

		Api.MembersArray Api.Member.Parents
		{
			get { return (selroTo.Api.MembersArray)Parents; }
		}

		Api.ReferencedMembers Api.Member.Children
		{
			get { return Children; }
		}

		Api.Member Api.Member.Parent
		{
			get { return Parent; }
		}

		/// <summary>
		/// Notifications are not supported; both add and remove throw.
		/// </summary>
		event selroTo.Api.NotifyObjectHandler Api.INotifyObject.OnDeleted
		{
			add { throw new NotSupportedException(); }
			remove { throw new NotSupportedException(); }
		}

		event selroTo.Api.NotifyObjectHandler Api.INotifyObject.OnUpdated
		{
			add { throw new NotSupportedException(); }
			remove { throw new NotSupportedException(); }
		}


		/// <value>Returns the ids of the parents of the referenced member.</value>
		public string[] ParentsIds
		{
			get
			{
				// Throws if the referenced member does not implement InternalMember.
				return	((InternalMember)(object)m_ReferencedMember).ParentsIds;
			}
		}

	}
}
