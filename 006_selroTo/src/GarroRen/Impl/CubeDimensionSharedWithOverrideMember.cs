using System;
using selroTo.Api;
using selroTo.ProxyObjects;
using selroTo.Arrays;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// A class for dealing with a member whilst answering its queries with respect to its parents or children which have been overriden.
	/// </summary>
	/// <remarks>
	/// This class is designed to be used in a way such that each referenced member is wrapped by a wrapper specific with regards to the dimension, i.e. different dimensions would result in different wrapper objects being created, even if they have the same member.
	/// It is designed as a wrapper because what you see in the cube can have a member which has a different Id than the source dimension. In addition, dynamically adding meta data, e.g. the source dimension, would not be able to be retrieved if a cached member instance is shared among the Cube's Shred dimensions and the source dimension.
	/// </remarks>
	class CubeDimensionSharedWithOverrideMember : Resettable, Api.CubeMember, InternalMember
	{
		/// <summary>
		/// Id and internal id are taken from the cube's member info, not from the referenced
		/// member, so they can differ from the source dimension's ids.
		/// </summary>
		protected	uint							m_nId;
		protected	string							m_strId;
		protected	CubeDimensionSharedWithOverride	m_Dimension;
		/// <summary>
		/// Name, type, weight, levels, dates and change state are all read from and written to this
		/// source member, so edits here change the source member too.
		/// </summary>
		protected	Api.Member							m_ReferencedMember;
		/// <summary>
		/// Never assigned after the constructor, so Parent always returns null.
		/// </summary>
		protected	Api.CubeMember						m_parent;
		protected	CubeDimensionSharedWithOverrideChildrenMembers	m_children;

	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="dimension">The grandparent dimension</param>
	/// <param name="ags">The collection of alias groups for the cube</param>
	/// <param name="mbi">The info of the cube's dimension member as a reference to the member in the source grandparent dimension</param>
	/// <param name="ref_member">The reference member in the grandparent dimension</param>
		internal CubeDimensionSharedWithOverrideMember(CubeDimensionSharedWithOverride dimension, CubeDimensionSharedWithOverrideAliasGroups ags, MemberInfo mbi, Api.Member ref_member)
			: base(dimension.Connection)
		{
			m_nId			= mbi.InternalId;
			m_strId			= mbi.Id;
			m_Dimension		= dimension;
			m_ReferencedMember = ref_member;
			// Children get their own collection bound to this wrapper, so they are answered in
			// this cube dimension's context rather than the source dimension's.
			m_children = new CubeDimensionSharedWithOverrideChildrenMembers(this, ags);
			m_parent = null;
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
				return m_nId;
			}
		}


		/// <summary>
		/// Get the id/expression
		/// </summary>
		public string Id
		{
			get
			{
				return m_strId;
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
				return m_ReferencedMember.MetaType;
			}
		}


        public System.DateTime LastUpdated
        {
			get
			{
				return m_ReferencedMember.LastUpdated;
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
		/// Resets the referenced member only; the cached parents array and the children collection
		/// of this wrapper are left as they are.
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
				return	m_ReferencedMember.Type;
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
				return m_Dimension;
			}
		}


		/// <summary>
		/// Allow to retrieve all parents of a member in its context.
		/// </summary>
		public selroTo.Api.CubeMembersArray Parents
		{
			get
			{
				// Parents are looked up in this cube dimension but keyed by the referenced member,
				// and the result is cached into m_parents, which is reused on each call.
				HierarchyMemberFinder.Parents(m_Dimension, (InternalMember)m_ReferencedMember, ref m_parents);

				return	m_parents;
			}
		}



		/// <summary>
		/// Filled lazily by Parents and passed by ref so the finder can reuse or replace it.
		/// </summary>
		private	selroTo.Arrays.CubeMembersArray	m_parents;

		#endregion // interface CubeMember







		/// <summary>
		///Text for debug display.
		/// </summary>
		public override	string ToString()
		{
			return	m_strId;
		}

		/// <summary>
		/// Compare the id of this member with the id of another member.
		/// </summary>
		/// <param name="obj">The object for comparison.</param>
		public int CompareTo(Object obj)
		{
			// Only the id is compared, ordinal to the culture rules of string.CompareTo, so
			// wrappers from different dimensions with the same id compare equal.
			if (obj is Api.Member)
			{
				Api.Member m = (Api.Member)obj;
				return	m_strId.CompareTo(m.Id);
			}
			// Any non-member argument, including null, throws rather than sorting first.
			throw new Exception("Object is not a api.Member.");
		}





		/// <value>Return the dimension</value>
		public CubeDimensionSharedWithOverride	Dimension
		{
			get
			{
				return	m_Dimension;
			}
		}



		public void Dump(IDumpWriter dumpWriter, string offset)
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
				return	m_children;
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

		Api.MembersArray Api.Member.Parents
		{
			get { return (selroTo.Api.MembersArray)Parents; }
		}

		Api.ReferencedMembers Api.Member.Children { get { return Children; } }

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


		Api.Member Api.Member.Parent
		{
			get { return Parent; }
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

		/// <summary>
		/// Change notifications are not offered on the wrapper; subscribing or unsubscribing
		/// throws.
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
				// Casts through object because Member itself does not expose ParentsIds; throws if
				// the referenced member does not implement InternalMember.
				return	((InternalMember)(object)m_ReferencedMember).ParentsIds;
			}
		}

	}
}
