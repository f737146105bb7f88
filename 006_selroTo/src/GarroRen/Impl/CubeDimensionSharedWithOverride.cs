/*
 * A cube dimension built on a shared database dimension. It creates members, property groups and
 * alias groups according to each info's sharing type. NoSharing and unknown values produce objects
 * owned only by this cube. ShareDirect ensures the same info in the referenced dimension and wraps
 * the result. ShareWithOverride first ensures a counterpart under the info's shared_id, then keeps
 * the cube's own info alongside it. The Ensure methods return a cached entry by id or create and
 * add a new one, while the EnsureNew methods only look up by name and throw when nothing is found.
 */
using System;
using selroTo.Arrays;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	internal class CubeDimensionSharedWithOverride :
		CubeDimension
			<CubeDimensionSharedWithOverrideMembers,
			CubeDimensionSharedWithOverrideRootMembers,
			CubeDimensionSharedWithOverrideSubsets,
			CubeDimensionSharedWithOverridePropertyGroups,
			CubeDimensionSharedWithOverrideAliasGroups>
        , ICubeMembersSource
	{
		/// <summary>
		/// The shared database dimension in which ShareDirect and ShareWithOverride objects are
		/// ensured.
		/// </summary>
		protected DatabaseDimension m_ReferencedDimension;

		internal CubeDimensionSharedWithOverride(DBCube cube, DatabaseDimension ref_dimension, Api.Old.CubeDimensionInfo cdi)
			: base(cube, cdi)
		{
			this.m_ReferencedDimension = ref_dimension;

			// A single alias group collection is built first and handed to both the members and
			// the roots, so both resolve aliases against the same groups.
			CubeDimensionSharedWithOverrideAliasGroups ags = new CubeDimensionSharedWithOverrideAliasGroups(this);

			this.m_Members = new CubeDimensionSharedWithOverrideMembers(this, ags);
			this.m_Roots = new CubeDimensionSharedWithOverrideRootMembers(this, ags);
			this.m_Subsets = new CubeDimensionSharedWithOverrideSubsets(this);
			this.m_PropertyGroups = new CubeDimensionSharedWithOverridePropertyGroups(this);
			this.m_AliasGroups = ags;
		}

		/// <summary>
		/// Resets the referenced dimension before this dimension's own state.
		/// </summary>
		public override void Reset()
		{
			this.m_ReferencedDimension.Reset();
			base.Reset();
		}

		#region ICubeMembersSource Members

        Member IMembersSource.EnsureMember(MemberInfo mbi)
        {
            return EnsureMember(mbi);
        }

        Member IMembersSource.EnsureNewMember(string Name)
        {
            return EnsureNewMember(Name);
        }

		// CUBE FIRST IMPLEMENTATIONS

		public CubeMember EnsureMember(MemberInfo mbi)
		{
			// 1. search just in this
			CubeMember om;
			// On a hit, the cached member is returned and the referenced dimension is not called.
			// On a miss, CreateMember may ensure a member in the referenced dimension before the
			// new one is added here.
			if (this.m_Members.TryGetCachedValue(mbi.Id, out om))
				return (om);

			// 2. else should crate
			om = CreateMember(mbi);

            m_Members.Add(om);

            return(om);
		}

		public CubeMember EnsureNewMember(string Name)
		{
			// first check if exists
			CubeMember om;
			// Looks up by name with TryGetValue rather than the cached id lookup. Nothing is
			// created, and a missing name throws exMetaMustExistInSuperSet.
			if (m_Members.TryGetValue(Name, out om))
				return (om);

			throw new garroRenException("exMetaMustExistInSuperSet");
		}

        PropertyGroup IMembersSource.EnsurePropertyGroup(PropertyGroupInfo pgi)
        {
            return EnsurePropertyGroup(pgi);
        }

		public CubePropertyGroup EnsurePropertyGroup(PropertyGroupInfo pgi)
		{
			// 1. search just in this
			CubePropertyGroup cpg;
			// Same pattern as EnsureMember: a cached id hit returns early, and otherwise the group
			// is created according to its sharing type and added.
			if (this.m_PropertyGroups.TryGetCachedValue(pgi.Id, out cpg))
				return (cpg);

			// 2. else should crate
			cpg = CreatePropertyGroup(pgi);

            m_PropertyGroups.Add(cpg);

            return(cpg);
		}

        AliasGroup IMembersSource.EnsureAliasGroup(AliasGroupInfo agi)
        {
            return EnsureAliasGroup(agi);
        }

        AliasGroup IMembersSource.EnsureNewAliasGroup(string Name)
        {
            return EnsureNewAliasGroup(Name);
        }

		public CubeAliasGroup EnsureAliasGroup(AliasGroupInfo agi)
		{
			// 1. search just in this
			CubeAliasGroup obj;
			// A cached id hit returns early. Otherwise CreateAliasGroup may ensure a group in the
			// referenced dimension first.
			if (this.m_AliasGroups.TryGetCachedValue(agi.Id, out obj))
				return (obj);

			// 2. else should create
			obj = CreateAliasGroup(agi);

            m_AliasGroups.Add(obj);

            return (obj);
		}

		/// <summary>
		/// Looks the name up through the full lookup and creates nothing; a name that does not
		/// exist throws.
		/// </summary>
		public CubeAliasGroup EnsureNewAliasGroup(string Name)
		{
			// first check if exists
			CubeAliasGroup obj;
			if (this.m_AliasGroups.TryGetValue(Name, out obj))
				return (obj);

            throw new garroRenException("exMetaMustExistInSuperSet");
		}

		#endregion		

		#region ICubeDimensionSharedWithOverride Members

		public DatabaseDimension ReferencedDimension
		{
			get { return this.m_ReferencedDimension; }
		}

		
		public CubeMember CreateMember(MemberInfo mbi)
		{
			// Example: an info with sharing ShareWithOverride and shared_id "X" is wrapped, so the
			// referenced dimension sees Id "X" with ShareDirect. The new cube member holds the
			// original info plus that referenced member.
			switch (mbi.sharing)
			{
				case SharingType.NoSharing:
					// NoSharing and the default branch both build a cube-only member and never
					// call the referenced dimension.
					return new CubeDimensionSharedWithOverrideSpecificMember(this, this.m_AliasGroups, mbi);

				case SharingType.ShareDirect:
                    {
    					// The cube's own info is passed unchanged, so the referenced dimension is
    					// asked for a member under the cube's id.
    					Member a_rm = this.m_ReferencedDimension.EnsureMember(mbi);
	    				return new CubeDimensionSharedWithOverrideDirectReferencedMember(this, this.m_AliasGroups, a_rm);
		    		}

				case SharingType.ShareWithOverride:
                    {
                        Member a_rm = this.m_ReferencedDimension.EnsureMember(new SharedMemberInfo(mbi));
					    return new CubeDimensionSharedWithOverrideMember(this, this.m_AliasGroups, mbi, a_rm);
                    }
				default:
					return new CubeDimensionSharedWithOverrideSpecificMember(this, this.m_AliasGroups, mbi);
			}
		}

		public CubePropertyGroup CreatePropertyGroup(PropertyGroupInfo pgi)
		{
			// Same three-way mapping as CreateMember, applied to property groups.
			switch (pgi.sharing)
			{
				case SharingType.NoSharing:
					return new CubeDimensionSharedWithOverrideSpecificPropertyGroup(this, pgi);

				case SharingType.ShareDirect:
                    {
					    PropertyGroup a_rpg = this.m_ReferencedDimension.EnsurePropertyGroup(pgi);
					    return new CubeDimensionSharedWithOverrideDirectReferencedPropertyGroup(this, a_rpg);
                    }

				case SharingType.ShareWithOverride:
                    {
                        PropertyGroup a_rpg = this.m_ReferencedDimension.EnsurePropertyGroup(new SharedPropertyGroupInfo(pgi));
					    return new CubeDimensionSharedWithOverridePropertyGroup(this, pgi, a_rpg);
                    }

				default:
					return new CubeDimensionSharedWithOverrideSpecificPropertyGroup(this, pgi);
			}
		}

		public CubeAliasGroup CreateAliasGroup(AliasGroupInfo agi)
		{
			// Same mapping again, for alias groups.
			switch (agi.sharing)
			{
				case SharingType.NoSharing:
					return new CubeDimensionSharedWithOverrideSpecificAliasGroup(this, agi);

				case SharingType.ShareDirect:
                    {
					    AliasGroup a_rag = this.m_ReferencedDimension.EnsureAliasGroup(agi);
					    return new CubeDimensionSharedWithOverrideDirectReferencedAliasGroup(this, a_rag);
                    }

				case SharingType.ShareWithOverride:
                    {
                        AliasGroup a_rag = this.m_ReferencedDimension.EnsureAliasGroup(new SharedAliasGroupInfo(agi));
					    return new CubeDimensionSharedWithOverrideAliasGroup(this, agi, a_rag);
                    }

				default:
					return new CubeDimensionSharedWithOverrideSpecificAliasGroup(this, agi);
			}
		}


		#endregion

		#region ICubeDimensionSharedWithOverride Members

		public override Api.CubeMembersArray FindMembersByLevel(int level)
		{
			// Gets the members at the level from the referenced dimension, then maps each one by
			// id to this cube's member. Results keep the referenced dimension's order, and an
			// empty result gives an empty array.
			var a_msRes = this.m_ReferencedDimension.FindMembersByLevel(level);
            Arrays.CubeMembersArray a_res = new Arrays.CubeMembersArray();

			foreach (Member mbr in a_msRes)
			{
                a_res.Add(this.Members[mbr.Id]);
			}
			return (a_res);
		}



		#endregion

		#region Helpers

		/// <summary>
		/// Presents a member info as a reference to its shared counterpart. Id gives the source's
		/// shared_id, sharing is fixed at ShareDirect, shared_id is null and MetaType is Member.
		/// Name, type, level, weight and LastUpdated pass through.
		/// </summary>
		internal class SharedMemberInfo : MemberInfo
		{
			protected MemberInfo _mbi;
			internal SharedMemberInfo(MemberInfo mbi)
			{
				_mbi = mbi;
			}

			public String Id
			{
				get
				{
					return _mbi.shared_id;
				}
			}

			public String Name
			{
				get
				{
					return _mbi.Name;
				}
			}

			public UInt32 InternalId
			{
				// Writes through, so any InternalId assigned via this wrapper lands on the wrapped
				// info.
				set { _mbi.InternalId = value; }
				get { return _mbi.InternalId; }
			}

			public DateTime LastUpdated
			{
				get { return _mbi.LastUpdated; }
			}

			public MetaType MetaType
			{
				get { return MetaType.Member; }
			}

			public MemberType type
			{
				get { return _mbi.type; }
			}

			public Int32 level
			{
				get { return _mbi.level; }
			}

			public SharingType sharing
			{
				// With a forced ShareDirect and a null shared_id, the info given to the referenced
				// dimension carries no further sharing reference.
				get { return SharingType.ShareDirect; }
			}

			public String shared_id
			{
				get { return null; }
			}

			public Double weight
			{
				get { return _mbi.weight; }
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

		/// <summary>
		/// The same adapter for property group infos: the shared id becomes Id, sharing is
		/// ShareDirect and MetaType is PropertyGroup.
		/// </summary>
		internal class SharedPropertyGroupInfo : PropertyGroupInfo
		{
			protected PropertyGroupInfo _pgi;
			internal SharedPropertyGroupInfo(PropertyGroupInfo pgi)
			{
				_pgi = pgi;
			}

			public String Id
			{
				get
				{
					return _pgi.shared_id;
				}
			}

			public String Name
			{
				get
				{
					return _pgi.Name;
				}
			}

			public UInt32 InternalId
			{
				set { _pgi.InternalId = value; }
				get { return _pgi.InternalId; }
			}

			public DateTime LastUpdated
			{
				get { return _pgi.LastUpdated; }
			}

			public MetaType MetaType
			{
				get { return MetaType.PropertyGroup; }
			}

			public SharingType sharing
			{
				get { return SharingType.ShareDirect; }
			}

			public String shared_id
			{
				get { return null; }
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

		/// <summary>
		/// The same adapter for alias group infos, with MetaType fixed as AliasGroup.
		/// </summary>
		internal class SharedAliasGroupInfo : AliasGroupInfo
		{
			protected AliasGroupInfo _agi;
			internal SharedAliasGroupInfo(AliasGroupInfo agi)
			{
				_agi = agi;
			}

			public String Id
			{
				get
				{
					return _agi.shared_id;
				}
			}

			public String Name
			{
				get
				{
					return _agi.Name;
				}
			}

			public UInt32 InternalId
			{
				set { _agi.InternalId = value; }
				get { return _agi.InternalId; }
			}

			public DateTime LastUpdated
			{
				get { return _agi.LastUpdated; }
			}

			public MetaType MetaType
			{
				get { return MetaType.AliasGroup; }
			}

			public SharingType sharing
			{
				get { return SharingType.ShareDirect; }
			}

			public String shared_id
			{
				get { return null; }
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

		#endregion
	}
}
