/*
 * Builds the alias layer of a cube dimension: alias objects that tie an alias name to a
 * CubeMember, one alias collection per alias group, the alias groups, the collections of those
 * groups, and the cube-specific dimension that owns them. A dimension creates a single
 * alias-groups collection and hands it to its members and root members. Each group then builds its
 * own alias collection, passing itself in. An alias collection fills itself through the connection
 * proxy by cube id, dimension id and group id, and wraps each record with a member taken from the
 * dimension's cache. Aliases or groups with an empty Id are sent to the proxy, and the new Id is
 * then read back by name.
 */
using System;
using System.Collections.Generic;

using selroTo.Api;
using selroTo.Api.Old;
using selroTo.Arrays;

namespace selroTo.GarroRen.Impl
{
	#region CLASS CLASS CubeSpecificAlias

	/// <summary>
	/// An alias is built in one of two ways. It comes either from loaded AliasMemberInfo, where it
	/// carries an internal id and uses the alias text as both Id and Name, or from a group and a
	/// name, where its Id stays empty until the collection's Add assigns one.
	/// </summary>
	internal class CubeSpecificAlias : CubeAlias, IResettable, IInlineDumpObject, InternalObject
	{
		/// <summary>
		/// Zero for aliases made from a group and name; loaded aliases take it from
		/// AliasMemberInfo.InternalId.
		/// </summary>
		protected uint intId; // internal object Id
		protected	string	m_strId;
		protected	string	m_strName;
		protected	CubeMember m_Member;
		protected	CubeAliasGroup m_group;
		protected	MetaType		m_metaType = MetaType.Alias;
		/// <summary>
		/// Set once when the object is created and not changed anywhere in this class, so
		/// LastUpdated reports the creation time.
		/// </summary>
		protected DateTime	m_lastUpdated = DateTime.Now;
		/// <summary>
		/// m_group is not assigned here, so Group returns null for aliases built from loaded
		/// metadata.
		/// </summary>
		internal CubeSpecificAlias(AliasMemberInfo ai, CubeMember m)
		{
			intId		= ai.InternalId;
			m_strId		= ai.alias;
			m_strName	= ai.alias;
			m_Member	= m;
		}
		internal CubeSpecificAlias(CubeAliasGroup group, string aliasName, CubeMember m)
		{
			intId		= 0;
			// The empty Id marks the alias as not yet stored;
			// CubeDimensionSpecificAliasGroupAliases.Add checks for exactly this before calling
			// the proxy.
			m_strId		= String.Empty;
			m_strName	= aliasName;
			m_Member	= m;
			m_group		= group;
		}
		#region INTENAL OBJECT
		public uint InternalId { get { return this.intId; } }
		#endregion

		#region METADATA

		/// <summary>
		/// The internal setter is what Add uses to write back the Id the server assigned.
		/// </summary>
		public string Id { get { return m_strId; } internal set { m_strId = value; } }

    /// <summary>
    /// Gets the time stamp value indicating last update to alias object.
    /// </summary>
    public DateTime LastUpdated { get { return m_lastUpdated; } }

		/// <summary>
		/// Type of object info (Meta, Attribute, Member, etc.)
		/// </summary>
		public MetaType MetaType { get { return m_metaType; } }
		public string Name { get { return m_strName; } }
		#endregion METADATA

		#region Alias
		Member Alias.Member { get { return m_Member; } }
		public CubeMember Member { get { return m_Member; } }

		#endregion Alias
		#region RESETTABLE

		/// <summary>
		/// The alias has no state of its own to clear, so Reset goes to the member; the cast throws
		/// InvalidCastException if the member does not implement IResettable.
		/// </summary>
		public void Reset()
		{
			((IResettable)m_Member).Reset();
		}

		#endregion RESETTABLE

		#region CUBEALIAS

		public CubeAliasGroup Group
		{
			get { return m_group; }
		}
		AliasGroup Alias.Group
		{
			get { return this.Group; }
		}

		#endregion CUBEALIAS

		#region selroTo.Dump
		
		public void Dump(IDumpWriter dumpWriter, string offset)
		{
#pragma warning disable 0618
			dumpWriter.Write(offset);
			dumpWriter.WriteLine(this.Text);
		}

		/// <summary>
		/// Computed anew on every read from the object's current values.
		/// </summary>
		public string Text
		{
			get {	return selroTo.ProxyObjects.DumpHelper.DumpValueTypes(this); }
		}
		#endregion selroTo.Dump

		#region INotifyObject Members
		/// <summary>
		/// Both accessors are empty, so subscribing has no effect and this class raises neither
		/// event.
		/// </summary>
		event NotifyObjectHandler INotifyObject.OnDeleted
		{
			add
			{
			}
			remove
			{
			}
		}


		event NotifyObjectHandler INotifyObject.OnUpdated
		{
			add
			{
			}
			remove
			{
			}
		}

		#endregion
	}
	#endregion CLASS CubeSpecificAlias 

	#region CLASS AliasCollection
	
	internal abstract partial class CubeDimensionSpecificAliasGroupAliases <D> : ResettableMetaCollection2<CubeAlias, AliasMemberInfo, Api.CubeAliasesArray>, CubeAliases 
		where D : ResettableObject, CubeDimension, ICubeMembersSource 
	{
		/// <summary>
		/// Provides the cube id and dimension id for LoadObjectsMeta, and the EnsureMember that
		/// CreateObject uses to resolve members.
		/// </summary>
		protected D m_Dimension;
		/// <summary>
		/// Its Id restricts LoadObjectsMeta to this group's aliases.
		/// </summary>
		protected CubeAliasGroup m_AliasGroup;

		#region CUBEALIASES
		/// <summary>
		/// Passes the member id to TryGetValue2 and returns null on no match; the group's
		/// MemberToAlias turns that null into a fallback to the member id.
		/// </summary>
		public CubeAlias MemberToAlias(string strMemberId)
		{
			CubeAlias alias;
			return this.TryGetValue2(strMemberId, out alias) ? alias : null;
		}

		/// <summary>
		/// Looks up by alias key and returns the alias's member, or null when no alias matches.
		/// </summary>
		public CubeMember AliasToMember(string strAlias)
		{
			CubeAlias alias;
			return this.TryGetValue(strAlias, out alias) ? alias.Member : null;
		}

		public CubeAlias NewItem(Alias alias)
		{
			throw new Exception("The method or operation is not implemented.");
		}
		#endregion CUBEALIASES
		#region ALIASES
		Member Aliases.AliasToMember(string strAlias)
		{
			return this.AliasToMember(strAlias);
		}

		Alias Aliases.MemberToAlias(string strMemberId)
		{
			return this.MemberToAlias(strMemberId);
		}

		Alias Aliases.NewItem(Member member, string aliasName)
		{
			return this.NewItem(this.MemberToAlias(member.Id));
		}

		Alias IMetaCollection<Alias>.this[int index] { get { return this[index]; } }
		Alias IMetaCollection<Alias>.this[string id] { get { return this[id]; } }
		Alias IMetaCollection<Alias>.ItemEx(string id, out int index) { return this.ItemEx(id, out index); }
		/// <summary>
		/// Both compare by Id, so any Alias object whose Id matches an entry counts as present.
		/// </summary>
		int IMetaCollection<Alias>.IndexOf(Alias a) { return IndexOf(a.Id); }
		bool IMetaCollection<Alias>.Contains(Alias a) { return Contains(a.Id); }

		/// <summary>
		/// LoadObjectList runs before m_list is read, and a new list is built on every read, so
		/// changing the returned list does not change the collection.
		/// </summary>
		IList<Alias> IMetaCollection<Alias>.List
		{
			get
			{
				LoadObjectList();
				List<Alias> lst = new List<Alias>(m_list.Count);
				foreach (CubeAlias a in m_list)
					lst.Add(a);
				return lst;
			}
		}

		/// <summary>
		/// dst is cleared first, so its earlier contents are replaced rather than appended to.
		/// </summary>
		void IMetaCollection<Alias>.CopyTo(IList<Alias> dst)
		{
			LoadObjectList();
			dst.Clear();
			foreach (CubeAlias a in m_list)
				dst.Add(a);
		}

		bool IMetaCollection<Alias>.TryGetValue(string id, out Alias a)
		{
			CubeAlias cubeAlias;
			if (TryGetValue(id, out cubeAlias))
			{
				a = cubeAlias;
				return true;
			}
			a = null;
			return false;
		}
		/// <summary>
		/// A null or empty Id means the alias is not yet stored. It is sent to the proxy, then
		/// looked up by Name through the Aliases indexer to get the server's Id. For example, an
		/// alias built as (group, "Sales", m) has Id "", goes to AddItem, and takes whatever Id
		/// this["Sales"] reports. Items that already have an Id skip the proxy and go straight to
		/// base.Add.
		/// </summary>
		public override void Add(CubeAlias item)
		{
			if (string.IsNullOrEmpty(item.Id))
			{
				try
				{
					((selroToConnection)Connection).Proxy.AddItem(item);
				}
				catch
				{
					throw;
				}
				string newId = ((Aliases)this)[item.Name].Id;
				// Only CubeSpecificAlias exposes an Id setter here; any other CubeAlias must be a
				// ResettableObject, or the cast throws InvalidCastException.
				if (item is CubeSpecificAlias)
					((CubeSpecificAlias)item).Id = newId;
				else
					((ResettableObject)item).Id = newId;
				// An Id that is still empty after the round trip throws garroRenException
				// "exAddItemFailed" with the name, so base.Add is not reached.
				if (string.IsNullOrEmpty(item.Id))
					throw new garroRenException("exAddItemFailed", null, item.Name);
			}
			base.Add(item);
		}
		#endregion ALIASES
		/// <summary>
		/// Wraps the typed enumerator so callers that enumerate Alias receive the CubeAlias items.
		/// </summary>
		System.Collections.Generic.IEnumerator<Alias> System.Collections.Generic.IEnumerable<selroTo.Api.Alias>.GetEnumerator()
		{
			return new ProxyEnumerator<Alias, CubeAlias>(GetEnumerator());
		}

		#region ResettableMetaCollectionImpl
		/// <summary>
		/// Each loaded record becomes a CubeSpecificAlias bound to the dimension's member. For
		/// CubeDimensionSpecific, EnsureMember returns a cached member when one exists and
		/// otherwise creates one and adds it.
		/// </summary>
		protected override CubeAlias CreateObject(AliasMemberInfo ai)
		{
			return new CubeSpecificAlias(ai, m_Dimension.EnsureMember(ai));
		}
		/// <summary>
		/// The query takes cube, dimension and group ids, so each group's collection loads only its
		/// own aliases.
		/// </summary>
		protected override System.Collections.Generic.ICollection<AliasMemberInfo> LoadObjectsMeta()
		{
			return ((selroToConnection)m_connection).Proxy.CubeDimAliases(
				m_Dimension.Cube.Id, 
				m_Dimension.Id,
				m_AliasGroup.Id);
		}
		public override string ContainingElementKind { get { return Localization.ALIAS; } }
		public override string TargetCollectionKind { get { return Localization.CUBE_ALIASES; } }
		#endregion ResettableMetaCollectionImpl

		#region implementation

		protected static string MemberId(Alias a)
		{
			return a.Member.Id;
		}
		#endregion implementation

		public D Dimension
		{
			get { return m_Dimension; }
		}
		#region IEditableMetaCollection
		/// <summary>
		/// An Alias that is not a CubeAlias throws InvalidCastException here before Add runs.
		/// </summary>
		void IEditableMetaCollection<Alias>.Add(Alias item)
		{
			this.Add((CubeAlias)item);
		}
		#endregion IEditableMetaCollection

		#region IMetaCollection
		/// <summary>
		/// The cast succeeds only if the list that GetValues returns also implements
		/// IList&lt;Alias&gt;; otherwise it throws InvalidCastException.
		/// </summary>
		IList<Alias> IMetaCollection<Alias>.GetValues(IList<string> ids)
		{ return (IList<Alias>)GetValues(ids); }

		#endregion IMetaCollection

		#region INotifyCollection Members
		/// <summary>
		/// Empty accessors: handlers are neither stored nor raised.
		/// </summary>
		event NotifyCollectionHandler<Api.AliasesArray> INotifyCollection<Api.AliasesArray>.OnAdd
		{
			add
			{
			}
			remove
			{
			}
		}


		event NotifyCollectionHandler<Api.AliasesArray> INotifyCollection<Api.AliasesArray>.OnDelete
		{
			add
			{
			}
			remove
			{
			}
		}
		#endregion
	}
	#endregion CLASS AliasCollection
	#region CLASS CubeDimensionSpecificAliasGroupAliases
	/// <summary>
	/// Binds D to CubeDimensionSpecific; the constructor passes the dimension and the owning group
	/// to the base.
	/// </summary>
	internal class CubeDimensionSpecificAliasGroupAliases 
		: CubeDimensionSpecificAliasGroupAliases < CubeDimensionSpecific>
	{
		internal CubeDimensionSpecificAliasGroupAliases(CubeDimensionSpecific d, CubeAliasGroup aliasgroup) 
			: base(d, aliasgroup) {}
	}
	#endregion CLASS CubeMemberAliases
	#region CLASS CubeDimensionSharedWithOverrideSpecificAliasGroupAliases
	/// <summary>
	/// The same binding for CubeDimensionSharedWithOverride, used by both of its specific group
	/// kinds.
	/// </summary>
	internal class CubeDimensionSharedWithOverrideSpecificAliasGroupAliases
		: CubeDimensionSpecificAliasGroupAliases<CubeDimensionSharedWithOverride>
	{
		internal CubeDimensionSharedWithOverrideSpecificAliasGroupAliases(CubeDimensionSharedWithOverride d, CubeAliasGroup aliasgroup)
			: base(d, aliasgroup) { }
	}
	#endregion CLASS CubeDimensionSharedWithOverrideSpecificAliasGroupAliases

	#region CLASS CubeDimensionSharedWithOverrideDirectReferencedAliasGroupAliases
	internal class CubeDimensionSharedWithOverrideDirectReferencedAliasGroupAliases
		: CubeDimensionSharedDirectAliasGroupAliases<CubeDimensionSharedWithOverride>
	{
		/// <summary>
		/// The base receives the referenced group's Aliases collection rather than a group of its
		/// own.
		/// </summary>
		internal CubeDimensionSharedWithOverrideDirectReferencedAliasGroupAliases(CubeDimensionSharedWithOverrideDirectReferencedAliasGroup ag)
			: base(ag.Dimension, ag.ReferencedAliasGroup.Aliases) { }
	}
	#endregion CLASS CubeDimensionSharedWithOverrideDirectReferencedAliasGroupAliases
	/// <summary>
	/// Subclass constructors assign m_Aliases after this base constructor returns, so it is null
	/// during base construction.
	/// </summary>
	internal abstract class CubeDimensionSpecificAliasGroup<D, A>
			: ResettableObject, CubeAliasGroup
		where D : ResettableObject, CubeDimension, ICubeMembersSource
		where A : CubeAliases, Aliases
	{
		protected D m_Dimension;
		protected A m_Aliases;
		protected internal CubeDimensionSpecificAliasGroup(D dim, AliasGroupInfo agi)
			: base(dim.Connection, agi, MetaType.AliasGroup) 
		{
			m_Dimension = dim;
		}
		internal CubeDimensionSpecificAliasGroup(D dim, string name) : base(dim.Connection, name, MetaType.AliasGroup)
		{
			m_Dimension = dim;
		}

		#region selroTo.Api.CubeAliasGroup
		CubeAliases CubeAliasGroup.Aliases { get {	return m_Aliases;} }
		Aliases AliasGroup.Aliases { get { return m_Aliases; } }
		Dimension AliasGroup.Dimension { get { return m_Dimension; } }
		CubeDimension CubeAliasGroup.Dimension { get { return m_Dimension; } }

		#endregion
		#region Alias Group

		/// <summary>
		/// Returns the alias's Id, or the member id itself when the member has no alias; for
		/// example, member "M1" with no alias yields "M1".
		/// </summary>
		public string MemberToAlias(string strMemberId)
		{
			CubeAlias alias = ((CubeAliases)m_Aliases).MemberToAlias(strMemberId);
			return (alias != null) ? alias.Id : strMemberId;
		}

		/// <summary>
		/// Falls back to indexing the dimension's Members with the same string, so a plain member
		/// id is accepted where an alias is expected.
		/// </summary>
		public CubeMember AliasToMember(string strAlias)
		{
			CubeMember member = ((CubeAliases)m_Aliases).AliasToMember(strAlias);
			return (member != null) ? member : m_Dimension.Members[strAlias];
		}
		Member AliasGroup.AliasToMember(string strAlias)
		{
			return AliasToMember(strAlias);
		}
		#endregion Alias Group
		#region RESETTABLE

		/// <summary>
		/// Clears only the alias collection; the group's own fields are left as they are.
		/// </summary>
		public override void Reset()
		{
			((IResettable)m_Aliases).Reset();
		}

		#endregion RESETTABLE
		#region IMetaData;
		public override bool IsModified
		{
			get
			{
				return m_nIsModified;
			}
			// Setting true stamps both this group and its dimension; setting false only clears the
			// flag and leaves both timestamps alone.
			set 
			{ 
				m_nIsModified = value; 
				if (m_nIsModified)
				{
					UpdateTimestamp();
					m_Dimension.UpdateTimestamp();
				}
			}
		}
		#endregion IMetaData;

		public D Dimension
		{
			get { return m_Dimension; }
		}
		public A Aliases 
		{ 
			get { return this.m_Aliases; } 
		}

		/// <summary>
		/// Writes the group's line, then dumps its aliases one level deeper by appending "|\t" to
		/// the offset.
		/// </summary>
		public override void Dump (IDumpWriter dumpWriter, string offset)
		{
			dumpWriter.Write(offset);
			dumpWriter.WriteLine(this.Text);
			((IDumpCollection)Aliases).Dump(dumpWriter, offset + "|\t");
		}
	}

	internal class CubeDimensionSpecificAliasGroup : CubeDimensionSpecificAliasGroup<CubeDimensionSpecific, CubeDimensionSpecificAliasGroupAliases>
	{
		internal CubeDimensionSpecificAliasGroup(CubeDimensionSpecific dim, AliasGroupInfo agi) 
			: base(dim, agi) 
		{ 
			// The group passes itself so that its aliases collection can read the group Id when
			// loading.
			m_Aliases = new CubeDimensionSpecificAliasGroupAliases(dim, this);
		}
		internal CubeDimensionSpecificAliasGroup(CubeDimensionSpecific dim, string name)
			: base(dim, name) 
		{ 
			m_Aliases = new CubeDimensionSpecificAliasGroupAliases(dim, this);
		}
	}

	#region CubeDimensionSharedWithOverrideSpecificAliasGroup
	internal class CubeDimensionSharedWithOverrideSpecificAliasGroup : CubeDimensionSpecificAliasGroup<CubeDimensionSharedWithOverride, CubeDimensionSharedWithOverrideSpecificAliasGroupAliases>
	{
		internal CubeDimensionSharedWithOverrideSpecificAliasGroup(CubeDimensionSharedWithOverride dim, AliasGroupInfo agi)
			: base(dim, agi) 
		{ 
			m_Aliases = new CubeDimensionSharedWithOverrideSpecificAliasGroupAliases(dim, this);
		}
	}
	#endregion CubeDimensionSharedWithOverrideSpecificAliasGroup
	#region CubeDimensionSharedWithOverrideAliasGroup
	/// <summary>
	/// Builds the same alias collection type as CubeDimensionSharedWithOverrideSpecificAliasGroup.
	/// </summary>
	internal class CubeDimensionSharedWithOverrideAliasGroup : CubeDimensionSpecificAliasGroup<CubeDimensionSharedWithOverride, CubeDimensionSharedWithOverrideSpecificAliasGroupAliases>
	{
		internal CubeDimensionSharedWithOverrideAliasGroup(CubeDimensionSharedWithOverride dim, AliasGroupInfo agi, AliasGroup ref_ag)
			: base(dim, agi) 
		{ 
			m_Aliases = new CubeDimensionSharedWithOverrideSpecificAliasGroupAliases(dim, this);
		}
	}
	#endregion CubeDimensionSharedWithOverrideAliasGroup

	#region CubeDimensionSharedWithOverrideDirectReferencedAliasGroup
	/// <summary>
	/// ref_ag goes to the base, and the aliases collection is built from this group, reading
	/// ag.Dimension and ag.ReferencedAliasGroup.Aliases.
	/// </summary>
	internal class CubeDimensionSharedWithOverrideDirectReferencedAliasGroup : CubeDimensionSharedDirectAliasGroup<CubeDimensionSharedWithOverride, CubeDimensionSharedWithOverrideDirectReferencedAliasGroupAliases>
	{
		internal CubeDimensionSharedWithOverrideDirectReferencedAliasGroup(CubeDimensionSharedWithOverride dim, AliasGroup ref_ag)
			: base(dim, ref_ag) 
		{ 
			m_Aliases = new CubeDimensionSharedWithOverrideDirectReferencedAliasGroupAliases(this);
		}
	}
	#endregion CubeDimensionSharedWithOverrideDirectReferencedAliasGroup

	#region CLASS GroupCollection
	internal abstract class CubeDimensionAliasGroups<D> 
		: ResettableMetaCollection<CubeAliasGroup, AliasGroupInfo, Api.CubeAliasGroupsArray>
		, CubeAliasGroups
	 	where D : ResettableObject, CubeDimension, ICubeMembersSource
	{	
		/// <summary>
		/// Supplies the cube and dimension ids for loading and is passed on to every group that the
		/// subclasses create.
		/// </summary>
		protected D m_Dimension;
		public abstract CubeAliasGroup NewItem(string name);

		#region CLASS AliasGroupsCollection
		public CubeDimensionAliasGroups(D d) : base(d.Connection) { m_Dimension = d; }
		#endregion CLASS AliasGroupsCollection

		#region IMetaCollection
		AliasGroup IMetaCollection<AliasGroup>.this[int index]{get { return this[index]; }} 
		AliasGroup IMetaCollection<AliasGroup>.this[string id]{get { return this[id]; }} 
		AliasGroup IMetaCollection<AliasGroup>.ItemEx(string id, out int index){ return this.ItemEx(id, out index); }
		int IMetaCollection<AliasGroup>.IndexOf(AliasGroup a) {return this.IndexOf(a.Id);}
		bool IMetaCollection<AliasGroup>.Contains(AliasGroup a) {return this.Contains(a.Id);}

		/// <summary>
		/// Loads first, then copies into a fresh list on each read.
		/// </summary>
		IList<AliasGroup> IMetaCollection<AliasGroup>.List
		{
			get
			{
				LoadObjectList();
				List<AliasGroup> lst = new List<AliasGroup>(m_list.Count);
				foreach (CubeAliasGroup a in m_list)
					lst.Add(a);
				return lst;
			}
		}

		void IMetaCollection<AliasGroup>.CopyTo(IList<AliasGroup> dst)
		{
			LoadObjectList();
			dst.Clear();
			foreach (CubeAliasGroup a in m_list)
				dst.Add(a);
		}

		bool IMetaCollection<AliasGroup>.TryGetValue(string id, out AliasGroup ag)
		{
			CubeAliasGroup cubeAliasGroup;
			if (this.TryGetValue(id, out cubeAliasGroup))
			{
				ag = cubeAliasGroup;
				return true;
			}
			ag = null;
			return false;
		}
		#endregion
		#region IEnumerable
		System.Collections.Generic.IEnumerator<AliasGroup> System.Collections.Generic.IEnumerable<selroTo.Api.AliasGroup>.GetEnumerator()
		{
			return new ProxyEnumerator<AliasGroup, CubeAliasGroup>(GetEnumerator());
		}
		#endregion IEnumerable

		#region ResettableMetaCollectionImpl
		/// <summary>
		/// Loads every alias group of the dimension within its cube.
		/// </summary>
		protected override System.Collections.Generic.ICollection<AliasGroupInfo> LoadObjectsMeta()
		{
			return ((selroToConnection)this.m_connection).Proxy.CubeDimAliasGroups(
				this.m_Dimension.Cube.Id, 
				this.m_Dimension.Id);
		}
		public override string ContainingElementKind { get { return Localization.ALIAS_GROUP; } }
		public override string TargetCollectionKind { get { return Localization.CUBE_ALIAS_GROUPS; } }
		#endregion ResettableMetaCollectionImpl
		#region AliasGroups
		/// <summary>
		/// Because this is declared with new, it runs only when called through this type; a call
		/// through a base-typed reference reaches the base Add. An item with an empty Id is sent to
		/// the proxy and gets its Id back by Name, and an item with an Id already set makes no
		/// proxy call here.
		/// </summary>
		public new void Add(AliasGroup item)
		{
			if (string.IsNullOrEmpty(item.Id))
			{
				try
				{
					((selroToConnection)Connection).Proxy.AddItem(item);
				}
				catch
				{
					throw;
				}
				((ResettableObject)item).Id = ((AliasGroups)this)[item.Name].Id;
				// An Id that is still empty after the lookup throws garroRenException
				// "exAddItemFailed".
				if (string.IsNullOrEmpty(item.Id))
					throw new garroRenException("exAddItemFailed", null, item.Name);
			}
		}
		#endregion AliasGroups

		public override void RemoveAt(int nIndex)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		IList<AliasGroup> IMetaCollection<AliasGroup>.GetValues(IList<string> ids)
		{ return (IList<AliasGroup>)GetValues(ids); }


		AliasGroup AliasGroups.NewItem(string name)
		{
			return NewItem(name);
		}

		event NotifyCollectionHandler<Api.AliasGroupsArray> INotifyCollection<Api.AliasGroupsArray>.OnAdd
		{
			add
			{
			}
			remove
			{
			}
		}


		event NotifyCollectionHandler<Api.AliasGroupsArray> INotifyCollection<Api.AliasGroupsArray>.OnDelete
		{
			add
			{
			}
			remove
			{
			}
		}
	}
	#endregion CLASS GroupCollection

	#region CLASS CubeDimensionSpecificGroupCollection
	/// <summary>
	/// Both factories return a CubeDimensionSpecificAliasGroup: NewItem builds one from a name,
	/// with no info record, and CreateObject builds one from loaded info.
	/// </summary>
	internal class CubeDimensionSpecificAliasGroups 
		: CubeDimensionAliasGroups < CubeDimensionSpecific>
	{
		internal CubeDimensionSpecificAliasGroups(CubeDimensionSpecific d) : base(d) {}

		public override string ContainingElementKind { get { return Localization.ALIAS_GROUP; } }
		public override string TargetCollectionKind { get { return Localization.CUBE_ALIAS_GROUPS; } }

		#region GroupCollectionImpl

		public override CubeAliasGroup NewItem(string name)
		{
			return new CubeDimensionSpecificAliasGroup(m_Dimension, name);
		}
		protected override CubeAliasGroup CreateObject(AliasGroupInfo pgi)
		{
			return new CubeDimensionSpecificAliasGroup(m_Dimension, pgi);
		}
		#endregion GroupCollectionImpl
	}
	#endregion CLASS CubeDimensionSpecificGroupCollection

	#region CubeDimensionSharedWithOverrideAliasGroups
	/// <summary>
	/// Group creation goes through the dimension, both for CreateObject and NewItem.
	/// </summary>
	internal class CubeDimensionSharedWithOverrideAliasGroups
		: CubeDimensionAliasGroups<CubeDimensionSharedWithOverride>
	{
		internal CubeDimensionSharedWithOverrideAliasGroups(CubeDimensionSharedWithOverride d) : base(d) { }

		public override string ContainingElementKind { get { return Localization.ALIAS_GROUP; } }
		public override string TargetCollectionKind { get { return Localization.CUBE_ALIAS_GROUPS; } }

		protected override CubeAliasGroup CreateObject(AliasGroupInfo pgi)
		{
			return m_Dimension.CreateAliasGroup(pgi);
		}

		/// <summary>
		/// The dimension supplies or creates the group, which is then wrapped as a
		/// direct-referenced group; a null from the dimension gives a null result.
		/// </summary>
		public override CubeAliasGroup NewItem(string name)
		{
			AliasGroup ag = m_Dimension.EnsureNewAliasGroup(name);
			if (ag != null)
				return new CubeDimensionSharedWithOverrideDirectReferencedAliasGroup(m_Dimension, ag); 
			return null;
		}
	}
	#endregion CubeDimensionSharedWithOverrideAliasGroups

	#region CLASS CubeSpecificDimension
	internal class CubeDimensionSpecific
		: CubeDimension<CubeDimensionSpecificMembers, CubeDimensionSpecificRootMembers, CubeDimensionSpecificSubsets, CubeDimensionSpecificPropertyGroups, CubeDimensionSpecificAliasGroups>
		, ICubeMembersSource, IMembersSource
	{
		#region CONSTRUCTION

		/// <summary>
		/// The alias-groups collection is created first so that the same instance can go to members
		/// and root members and be stored as m_AliasGroups, letting all three share one set of
		/// groups.
		/// </summary>
		internal CubeDimensionSpecific(DBCube cube, selroTo.Api.Old.CubeDimensionInfo pdi) : base(cube, pdi)
		{
			CubeDimensionSpecificAliasGroups cag = new CubeDimensionSpecificAliasGroups(this);
			m_Members = new CubeDimensionSpecificMembers(this, cag);
			m_Roots = new CubeDimensionSpecificRootMembers(this, cag);
			m_Subsets = new CubeDimensionSpecificSubsets(this);
			m_PropertyGroups = new CubeDimensionSpecificPropertyGroups(this);
			m_AliasGroups = cag;
		}
		#endregion CONSTRUCTION
		#region IMembersSource

		Member IMembersSource.EnsureMember(MemberInfo mbi) { return this.EnsureMember(mbi); }
		Member IMembersSource.EnsureNewMember(string Name) { return EnsureNewMember(Name); }
		/// <summary>
		/// Checks the members' cache by mbi.Id and creates and adds a member only on a miss, so
		/// repeated calls for one id return the same object.
		/// </summary>
		public CubeMember EnsureMember(MemberInfo mbi)
		{
			CubeMember mbr;
			if (m_Members.TryGetCachedValue(mbi.Id, out mbr))
				return mbr;
			mbr = new CubeDimensionSpecificMember(this, m_AliasGroups, mbi);
			m_Members.Add(mbr);
			return mbr;
		}
		/// <summary>
		/// Never creates a member: an existing one found by Name is returned, and otherwise
		/// garroRenException "exMetaMustExistInSuperSet" is thrown.
		/// </summary>
		public CubeMember EnsureNewMember(string Name)
		{
			CubeMember mbr;
			if ( m_Members.TryGetValue(Name, out mbr) )
				return mbr;
			throw new garroRenException("exMetaMustExistInSuperSet");
		}
		PropertyGroup IMembersSource.EnsurePropertyGroup(PropertyGroupInfo pgi) { return this.EnsurePropertyGroup(pgi); }
		/// <summary>
		/// Same cache-then-create pattern as EnsureMember, keyed by pgi.Id.
		/// </summary>
		public CubePropertyGroup EnsurePropertyGroup(PropertyGroupInfo pgi)
		{
			CubePropertyGroup pg;
			if (m_PropertyGroups.TryGetCachedValue(pgi.Id, out pg))
				return pg;
			pg = new CubeDimensionSpecificPropertyGroup(this, pgi);
			m_PropertyGroups.Add(pg);
			return pg;
		}
		AliasGroup IMembersSource.EnsureAliasGroup(AliasGroupInfo agi) { return this.EnsureAliasGroup(agi); }
		AliasGroup IMembersSource.EnsureNewAliasGroup(string Name) {return EnsureNewAliasGroup(Name);}
		/// <summary>
		/// Keyed by agi.Id; on a miss the group is built from the info record and added.
		/// </summary>
		public CubeAliasGroup EnsureAliasGroup(AliasGroupInfo agi)
		{
			CubeAliasGroup a;
			if (m_AliasGroups.TryGetCachedValue(agi.Id, out a))
				return a;
			a = new CubeDimensionSpecificAliasGroup(this, agi);
			m_AliasGroups.Add(a);
			return a;
		}
		/// <summary>
		/// The cache is checked by Name, and on a miss a group is built from the name alone and
		/// added.
		/// </summary>
		public CubeAliasGroup EnsureNewAliasGroup(string Name)
		{
			CubeAliasGroup a;
			if (m_AliasGroups.TryGetCachedValue(Name, out a))
				return a;
			a = new CubeDimensionSpecificAliasGroup(this, Name);
			m_AliasGroups.Add(a);
			return a;
		}
		#endregion IMembersSource
		#region CUBEDIMENSION
		public override selroTo.Api.CubeMembersArray FindMembersByLevel(int level)
		{
			// Collects members whose level is one more than a parent's level, or roots at level 0;
			// only members at the given level are kept.
			selroTo.Arrays.CubeMembersArray cmResult = new selroTo.Arrays.CubeMembersArray();
			for (int i = 0; i < Members.Count; i++)
			{
				CubeMember cm = Members[i];
				selroTo.Api.CubeMembersArray cmParents = cm.Parents;
				int nLevel = cm.Level;
				if (nLevel != level)
					continue;
				// A parentless level-0 member is kept only if Roots also contains its Id.
				if (cmParents.Count == 0 && nLevel == 0)
				{// root 
					if (Roots.Contains(cm.Id))
						cmResult.Add(cm);
				}
				else
				{// not a root
					// A member is added once, at the first parent one level above it, even when
					// it has several such parents.
					foreach (CubeMember cmParent in cmParents)
					{
						// Example: a level-2 member with parents at levels 3 and 1 is kept through
						// the level-1 parent, and the break stops a second parent at level 1 from
						// adding it again.
						if (cmParent.Level == nLevel - 1)
						{
							cmResult.Add(cm);
							break;
						}
					}
				}
			}
			return cmResult;
		}
		#endregion CUBEDIMENSION
	}
	#endregion CLASS CubeDimensionSpecific
}
