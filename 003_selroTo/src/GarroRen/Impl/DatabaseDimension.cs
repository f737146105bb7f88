/*
 * Caches one dimension of a DB on the client, together with its members, root members, subsets,
 * property groups, alias groups and access-right groups. The access-right groups are tied to the
 * database's security principals. Members and roots share the same alias-group collection. The
 * Ensure methods taking info objects look up a cached object by id and create and add one only
 * when it is missing, while EnsureNewMember and EnsureNewAliasGroup look up by name and throw when
 * nothing is found. Write and Read serialise the relational dimension, the description and the
 * base data. MaxLevel is fetched from the server on first use and kept until Reset.
 */
using selroTo.Api;

using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;
using selroTo.Utils;


namespace selroTo.GarroRen.Impl
{
  internal class DatabaseDimension : ResettableObject, Api.Dimension, selroTo.Tcp.RW.IReadCreator
  {
    #region Data
		/// <summary>
		/// Never null, because the setter turns null into an empty string.
		/// </summary>
		protected string		                m_strDescription = string.Empty;
		protected DB	                    m_Database;
    protected DatabaseDimensionMembers      m_Members;
    protected DatabaseDimensionRootMembers  m_Roots;
    protected DatabaseDimensionSubsets      m_Subsets;
    protected DatabaseDimensionPropertyGroups m_PropertyGroups;
    protected DatabaseDimensionAliasGroups  m_AliasGroups;

    protected DimensionAccessRightGroups  accessRightGroup; 
    
    /// <summary>
    /// -1 means "not known yet"; the MaxLevel getter then asks the server.
    /// </summary>
    protected int                     m_MaxLevel = -1;
    #endregion

    internal DatabaseDimension(DB db, string name)
      : base(db.Connection, name, MetaType.Dimension)
    {
      m_Database = db;

      // One alias-group instance is passed to members and roots and kept as m_AliasGroups, so all
      // three work on the same groups.
      DatabaseDimensionAliasGroups aliasGroups = new DatabaseDimensionAliasGroups(this);
      m_Members = new DatabaseDimensionMembers(this, aliasGroups);
      m_Roots = new DatabaseDimensionRootMembers(this, aliasGroups);
      m_Subsets = new DatabaseDimensionSubsets(this);
      m_PropertyGroups = new DatabaseDimensionPropertyGroups(this);
      m_AliasGroups = aliasGroups;

      accessRightGroup = new DimensionAccessRightGroups(this, m_Database.Security.Principals, false);

    }

    /// <summary>
    /// A dimension as the server lists it, with its keys, description and depth.
    /// </summary>
    internal DatabaseDimension(DB db, Api.Old.DimensionInfo di)
      : this(db, di.Name)
    {
      // The server info supplies both the string id and the internal numeric id.
      m_strId = di.Id;
      m_nId = di.InternalId;
      m_strDescription = di.description;
      m_MaxLevel = di.max_level;
    }

    /// <summary>
    /// Clears MaxLevel and the child caches; the description and the access-right groups are kept.
    /// </summary>
    public override void Reset()
    {
      m_MaxLevel = -1;
      m_Members.Reset();
      m_Roots.Reset();
      m_Subsets.Reset();
      m_PropertyGroups.Reset();
      m_AliasGroups.Reset();
    }

    public DB Database
    {
      get { return m_Database; }
    }

    public override bool IsModified
    {
      get { return m_nIsModified; }
      set
      {
        m_nIsModified = value;
        if (m_nIsModified)
          UpdateTimestamp();
      }
    }

    public string Description
    {
      get { return m_strDescription; }
      set
      {
        // Once modified, any value is stored; otherwise only a differing one is stored, so setting
        // "Sales" over "Sales" on a clean object changes nothing.
        if (IsModified || ((string.Compare(m_strDescription, value) != 0)))
        {
          m_strDescription = (value == null) ? string.Empty : value;
          IsModified = true;
        }
      }
    }

    public int MaxLevel
    {
      get
      {
        // After construction or Reset the first read makes one server call, and later reads use
        // the cached value.
        if (m_MaxLevel < 0)
          m_MaxLevel = ((selroToConnection)m_connection).Proxy.DimensionMaxLevel(m_strId);
        return m_MaxLevel;
      }
    }

    /// <summary>
    /// Level 0 collects members without parents, and any other level collects members with at least
    /// one parent at level - 1. For level 2, a member with parents at levels 1 and 3 is added once,
    /// because of the break. A parentless member is never found for a level above 0.
    /// </summary>
    public Api.MembersArray FindMembersByLevel(int level)
    {
      selroTo.Arrays.MembersArray res = new selroTo.Arrays.MembersArray();
      for (int idx = 0; idx < Members.Count; idx++)
      {
        Api.Member member = Members[idx];
        MembersArray parents = member.Parents;
        if (parents.Count == 0 && level == 0)
          res.Add(member);
        else
          foreach (Api.Member par in parents)
          {
            if (par.Level == level - 1)
            {
              res.Add(member);
              break;
            }
          }
      }
      return res;
    }

    #region Api.Dimension Members

    Api.Database Api.Dimension.Database
    {
      get { return Database; }
    }

    Api.Members Api.Dimension.Members
    {
      get { return m_Members; }
    }

    Api.ReferencedMembers Api.Dimension.Roots
    {
      get { return m_Roots; }
    }

    Api.Subsets Api.Dimension.Subsets
    {
      get { return m_Subsets; }
    }

    Api.PropertyGroups Api.Dimension.PropertyGroups
    {
      get { return m_PropertyGroups; }
    }

    Api.AliasGroups Api.Dimension.AliasGroups
    {
      get { return m_AliasGroups; }
    }

    public DatabaseDimensionMembers Members
    {
      get { return m_Members; }
    }

    public DatabaseDimensionRootMembers Roots
    {
      get { return m_Roots; }
    }

    public DatabaseDimensionSubsets Subsets
    {
      get { return m_Subsets; }
    }

    public DatabaseDimensionPropertyGroups PropertyGroups
    {
      get { return m_PropertyGroups; }
    }

    public DatabaseDimensionAliasGroups AliasGroups
    {
      get { return m_AliasGroups; }
    }

    #endregion

    #region IChangeable Members

    public Api.DimensionAccessRightGroups Groups
    {
      get { return accessRightGroup; }
    }
    #endregion

    #region IMembersSource Members
    public Api.Member EnsureMember(MemberInfo mbi)
    {
      Api.Member member;
      // Lookup by id in the cache; a new member is added, so repeated calls with the same id
      // return the same instance.
      if (m_Members.TryGetCachedValue(mbi.Id, out member))
        return member;
      member = new DatabaseDimensionMember(this, mbi, m_AliasGroups);
      m_Members.Add(member);
      return member;
    }

    /// <summary>
    /// Returns the cached instance with the same id if there is one; otherwise it returns the given
    /// member without adding it.
    /// </summary>
    public Api.Member EnsureMember(DatabaseDimensionMember member)
    {
      Api.Member each;
      if (m_Members.TryGetCachedValue(member.Id, out each))
        return each;
      return member;
    }

    public Api.Member EnsureNewMember(string name)
    {
      Api.Member member;
      // Lookup by name; an unknown name throws garroRenException carrying the key
      // "exMetaMustExistInSuperSet".
      if (m_Members.TryGetValue(name, out member))
        return member;
      throw new garroRenException("exMetaMustExistInSuperSet");
    }

    public Api.PropertyGroup EnsurePropertyGroup(PropertyGroupInfo pgi)
    {
      Api.PropertyGroup propertyGroup;
      // Works like EnsureMember(MemberInfo): a cached group with the same id wins, and a new one
      // is added.
      if (m_PropertyGroups.TryGetCachedValue(pgi.Id, out propertyGroup))
        return propertyGroup;
      propertyGroup = new DatabaseDimensionPropertyGroup(this, pgi);
      m_PropertyGroups.Add(propertyGroup);
      return propertyGroup;
    }

    public Api.AliasGroup EnsureAliasGroup(AliasGroupInfo agi)
    {
      Api.AliasGroup aliasGroup;
      if (m_AliasGroups.TryGetCachedValue(agi.Id, out aliasGroup))
        return aliasGroup;
      aliasGroup = new DatabaseDimensionAliasGroup(this, agi);
      m_AliasGroups.Add(aliasGroup);
      return aliasGroup;
    }

    public Api.AliasGroup EnsureNewAliasGroup(string name)
    {
      Api.AliasGroup alg;
      if (m_AliasGroups.TryGetValue(name, out alg))
        return alg;
      throw new garroRenException("exMetaMustExistInSuperSet");
    }
    #endregion

    #region MetaObject Members
    /// <summary>
    /// Writes Text at offset, then members, roots, subsets, alias groups and property groups one
    /// level deeper.
    /// </summary>
    public override void Dump(IDumpWriter dumpWriter, string offset)
    {
      dumpWriter.Write(offset);
      dumpWriter.WriteLine(Text);

      Members.Dump(dumpWriter, offset + "|\t");
      Roots.Dump(dumpWriter, offset + "|\t");
      Subsets.Dump(dumpWriter, offset + "|\t");
      AliasGroups.Dump(dumpWriter, offset + "|\t");
      PropertyGroups.Dump(dumpWriter, offset + "|\t");
    }
    #endregion

    #region Save

    public void ApplyChanges()
    {
      // Sends the whole object through Modify and clears the flag only after the call returns, so
      // a failing call leaves the dimension marked modified.
      if (IsModified)
      {
        ((selroToConnection)m_connection).Proxy.Modify<DatabaseDimension, DatabaseDimension>(this, null);
        IsModified = false;  
      }
    }

    /// <summary>
    /// Starts as a new default object and is replaced by whatever Read returns.
    /// </summary>
    RelationalDimension relationDimension = new selroTo.Tcp.DTO.RelationalDimension();

    public override void Write(Writer writer)
    {
      // The write order (relational dimension, description, base) must match the order Read uses.
      writer.Write(relationDimension);
      writer.Write(Description);
      base.Write(writer);
    }

    public override void Read(Reader reader)
    {
      relationDimension = reader.ReadRelationalDimension();
      m_strDescription = reader.ReadString();
      base.Read(reader);
      // After a read the id is set to the name, so dimensions built from the stream have id equal
      // to name.
      this.m_strId = this.m_strName;
      {
        // Builds new child collections, so any children cached before the read are dropped; this
        // matches the name-based constructor.
        DatabaseDimensionAliasGroups aliasGroups = new DatabaseDimensionAliasGroups(this);
        m_Members = new DatabaseDimensionMembers(this, aliasGroups);
        m_Roots = new DatabaseDimensionRootMembers(this, aliasGroups);
        m_Subsets = new DatabaseDimensionSubsets(this);
        m_PropertyGroups = new DatabaseDimensionPropertyGroups(this);
        m_AliasGroups = aliasGroups;
        accessRightGroup = new DimensionAccessRightGroups(this, m_Database.Security.Principals, false);
      }
    }

    protected override void InputReader(Reader reader, uint metaFlag)
    {
      // Flag 1 carries the max level as an Int32; any other flag reads nothing here.
      switch (metaFlag)
      {
        case 1:
          m_MaxLevel = reader.ReadInt32();
          break;
        default:
          return;
      }
    }
    #endregion
    #region IReadCreator Members

    /// <summary>
    /// The read-creator constructor builds no child collections, so they exist only after Read has
    /// run.
    /// </summary>
    internal static IReadCreator CreateReadCreator(DB Database)
    {
      return new DatabaseDimension(Database);
    }

    internal static DatabaseDimension CreateReadCreator(DB Database, string name)
    {
      return new DatabaseDimension(Database) {m_strName = name};
    }

    public IRead CreateReader()
    {
      return new DatabaseDimension(Database);
    }
    #endregion

    protected DatabaseDimension(DB db)
     : base(db.Connection, MetaType.Dimension)
    {
      m_Database = db;      
      this.propertyMask = 1;
    }
  }
}
