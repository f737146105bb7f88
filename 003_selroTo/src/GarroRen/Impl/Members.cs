/*
 * Models the members of a server-side dimension and the collections that hold them; every create,
 * change and delete goes through the connection's Proxy. DatabaseDimensionMember fills itself from
 * a Reader and writes itself back in a matching field order. DatabaseDimensionMembers loads those
 * members either one by id or all at once, and adds or removes them on the server before it
 * changes its local list. CubeDimensionSharedDirectMember wraps a database member for a cube and
 * forwards its metadata, type, weight and change state to that member.
 * CubeDimensionSharedDirectMembers builds those wrappers over the database collection.
 * DatabaseDimensionSubsetMembers keeps references to members that already exist in the subset's
 * dimension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using selroTo.Api;
using selroTo.Arrays;
using selroTo.ProxyObjects;
using selroTo.Tcp.RW;

namespace selroTo.GarroRen.Impl
{
    /// <summary>
    /// Summary description for DimensionMember.
    /// </summary>
    internal class DatabaseDimensionMember : ResettableObject, Api.Member, InternalMember, IReadCreator
    {
        /// <summary>
        /// Owning dimension; supplies the connection and is passed to every proxy call, and its
        /// timestamp is bumped whenever this member is marked modified.
        /// </summary>
        protected DatabaseDimension m_dimension;
        /// <summary>
        /// Set only by the parent constructor or a parent-taking factory; Read never touches it, so
        /// a member read from the stream keeps whatever parent its creator gave it.
        /// </summary>
        private DatabaseDimensionMember m_parent;
        protected MemberType m_Type;
        /// <summary>
        /// Created by the public constructors and re-created at the end of Read; the protected
        /// read-creator constructor leaves it null, so Children returns null until Read has run.
        /// </summary>
        protected DatabaseDimensionChildrenMembers m_children;
        /// <summary>
        /// Defaults to 1; Read also maps a stored -999 to this same default.
        /// </summary>
        private double m_fWeight = 1;
        /// <summary>
        /// Cache for Parents; HierarchyMemberFinder receives it by reference, and Reset sets it
        /// back to null.
        /// </summary>
        private selroTo.Arrays.MembersArray m_parents;
        /// <summary>
        /// Set by Init from MemberInfo.level, or by InputReader when the meta flag is 1; Level and
        /// MaxLevel both return this same value.
        /// </summary>
        private int maxLevel;
        /// <summary>
        /// Both flags are only copied from the stream in Read and echoed back in Write; nothing
        /// else here reads them.
        /// </summary>
        private bool isNew;
        private bool isPersistent;
        /// <summary>
        /// Assigned only by the protected read-creator constructor; Read and CreateReader rely on
        /// it to build child collections and new instances with the same alias groups.
        /// </summary>
        private DatabaseDimensionAliasGroups m_ags;

        /// <summary>
        /// Builds the child collection first, then Init copies type and level from the MemberInfo.
        /// </summary>
        public DatabaseDimensionMember(DatabaseDimension dimension, MemberInfo mbi, DatabaseDimensionAliasGroups ags) : base(dimension.Connection, mbi, MetaType.Member)
        {
            this.m_dimension = dimension;
            this.m_children = new DatabaseDimensionChildrenMembers(this.m_dimension, this, ags);
            this.Init(mbi);
        }

        /// <summary>
        /// Used by DatabaseDimensionMembers.NewItem: only the name is known, so type and level keep
        /// their defaults and weight stays 1 until the member is read or changed.
        /// </summary>
        public DatabaseDimensionMember(DatabaseDimension dimension, String name, DatabaseDimensionAliasGroups ags) : base(dimension.Connection, name, MetaType.Member)
        {
            this.m_dimension = dimension;
            this.m_children = new DatabaseDimensionChildrenMembers(this.m_dimension, this, ags);
        }

        /// <summary>
        /// Builds a member that knows its parent but has no name or info yet, so its fields stay at
        /// their defaults until they are set or read.
        /// </summary>
        public DatabaseDimensionMember(DatabaseDimension dimension, DatabaseDimensionMember parent, DatabaseDimensionAliasGroups ags) : base(dimension.Connection, MetaType.Member)
        {
            this.m_dimension = dimension;
            this.m_parent = parent;
            this.m_children = new DatabaseDimensionChildrenMembers(this.m_dimension, this, ags);
        }

        /// <summary>
        /// Assigns the fields directly, so a member built from MemberInfo does not start out marked
        /// as modified.
        /// </summary>
        protected void Init(MemberInfo mbi)
        {
            this.m_Type = mbi.type;
            this.maxLevel = mbi.level;
        }

        public DatabaseDimension Dimension
        {
            get { return this.m_dimension; }
        }

        /// <summary>
        /// Read copies the name into m_strId, so a member read from the stream prints its name.
        /// </summary>
        public override String ToString()
        {
            return m_strId;
        }

        /// <summary>
        /// Writes this member's text, then dumps the children with the offset extended by "|\t", so
        /// each level of the hierarchy is indented one step further.
        /// </summary>
        public override void Dump(IDumpWriter dumpWriter, String offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(this.Text);
            ((IDumpCollection)this.Children).Dump(dumpWriter, offset + "|\t");
        }

        Api.Dimension Api.Member.Dimension
        {
            get { return this.m_dimension; }
        }

  
        /// <summary>
        /// Exposes the stored parent field; this is not computed from Parents or ParentsIds.
        /// </summary>
        public Api.Member Parent
        {
            get { return this.m_parent; }
        }

        /// <summary>
        /// Each access runs HierarchyMemberFinder.Parents again with the cached array passed by
        /// reference, then returns whatever the field holds afterwards.
        /// </summary>
        public selroTo.Api.MembersArray Parents
        {
            get
            {
                HierarchyMemberFinder.Parents(this.m_dimension, this, ref m_parents);
                return m_parents;
            }
        }
        public Api.ReferencedMembers Children
        {
            get { return this.m_children; }
        }

        /// <summary>
        /// The setter marks the member modified only when the value really changes, and that stamps
        /// both the member and the dimension; ApplyChanges then sends it to the server.
        /// </summary>
        public MemberType Type
        {
            get { return this.m_Type; }            
            set 
            {
                if (this.m_Type != value)
                {
                    this.m_Type = value;
                    this.IsModified = true;
                }
            }
        }

        /// <summary>
        /// Uses an exact double comparison, so setting 1.0 on a member whose weight is 1 leaves
        /// IsModified unchanged.
        /// </summary>
        public double Weight
        {
            get { return this.m_fWeight; }
            set
            {
                if (this.m_fWeight != value)
                {
                    this.m_fWeight = value;
                    this.IsModified = true;
                }
            }
        }

        /// <summary>
        /// Level and MaxLevel return the same field; no other level is kept per member.
        /// </summary>
        public int Level
        {
            get { return this.maxLevel; }
        }
        
        public int MaxLevel
        {
            get { return this.maxLevel; }
        }

        /// <summary>
        /// Orders members by Id with String.CompareTo, a culture-sensitive comparison; null or any
        /// object that is not an Api.Member throws.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj is Api.Member)
            {
                Api.Member member = (Api.Member)obj;
                return this.m_strId.CompareTo(member.Id);
            }
            throw new Exception("Object is not a Member.");
        }
        /// <summary>
        /// Asks the server on every access and caches nothing, unlike Parents.
        /// </summary>
        public String[] ParentsIds
        {
           get
           {
              return ((selroToConnection)this.m_connection).Proxy.Parents(this.m_dimension.Id, this.Id);
           }
        }
        /// <summary>
        /// Setting true stamps this member and its dimension; setting false only clears the flag
        /// and leaves the timestamps alone.
        /// </summary>
        public override bool IsModified
        {
           get { return this.m_nIsModified; }
           set
           {
              this.m_nIsModified = value;
              if (this.m_nIsModified)
              {
                 UpdateTimestamp();
                 this.m_dimension.UpdateTimestamp();
              }
           }
        }
        #region CreateReadCreator
        /// <summary>
        /// Blank instance used as a read target: it sets the dimension and alias groups but creates
        /// no children, which Read does once the record has been read.
        /// </summary>
        protected DatabaseDimensionMember(DatabaseDimension dimension, DatabaseDimensionAliasGroups ags) : base(dimension.Connection, 1, MetaType.Member)
        {
            this.m_dimension = dimension;
            this.m_ags = ags;
        }
        #endregion // CreateReadCreator


        #region IChangeable implementation

        /// <summary>
        /// Sends this member to the server only when it has pending changes. If Modify throws, the
        /// next line is skipped and the member stays marked modified, so a later call sends it
        /// again.
        /// </summary>
        public void ApplyChanges()
        {
            if (this.IsModified)
            {
                ((selroToConnection)this.Connection).Proxy.Modify(this, this.m_dimension, UInt32.MaxValue - 1, UInt32.MinValue);
                this.IsModified = false;
            }
        }

        #endregion

        #region ImplementationOf IResettable

        /// <summary>
        /// Drops the cached parents, asks the proxy to re-read this member's metadata into this
        /// instance, and then resets the child collection.
        /// </summary>
        public override void Reset()
        {
            this.m_parents = null;

            ((selroToConnection)this.m_connection).Proxy.ReadMetaObject(this, this.m_dimension);
            this.m_children.Reset();
        }

        public override void Write(Writer writer)
        {
            // The field order here must mirror Read: weight, aggregate flag, new flag and persistent
            // flag, then the base fields; Write leads with the dimension id where Read leads with
            // a parent count.
            writer.Write(this.Dimension.InternalId);
            writer.Write(this.m_fWeight);
            // Only the aggregate case is kept on the wire: any Type other than Aggregate is
            // written as false and comes back from Read as Detail.
            writer.Write(this.m_Type == MemberType.Aggregate);
            writer.Write(this.isNew);
            writer.Write(this.isPersistent);

            base.Write(writer);
        }

        public override void Read(Reader reader)
        {
            #region member Anzahl direkt aeltester Vorfahren bestimmen
            // The count is not stored, but it must still be read so that the following fields line
            // up with the stream.
            UInt32 nParentCount = reader.ReadUInt32();
            #endregion

            #region member Gewicht des Elements ermitteln
            this.m_fWeight = reader.ReadDouble();
            // A stored weight of exactly -999 becomes 1, the same as the field default; any other
            // value, 0 included, is kept as read.
            if (this.m_fWeight == (-999)) this.m_fWeight = 1;
            #endregion

            #region member Art des Elements ermitteln (C:consolidated;E:Leaf)
            // True on the wire means a consolidated member, false a leaf element, as in the member
            // record of Tcp.DTO; Write encodes the same rule as Type == Aggregate.
            this.m_Type = (reader.ReadBoolean()) ? MemberType.Aggregate : MemberType.Detail;
            #endregion

            #region member war Element neu bzw. wurde es gespeichert
            this.isNew = reader.ReadBoolean();
            this.isPersistent = reader.ReadBoolean();
            
            #endregion member war Element neu bzw. wurde es gespeichert

            // The base reads the remaining fields, including the name; the id is then set to that
            // name, so Id, Name and ToString agree for members read here.
            base.Read(reader);
            this.m_strId = this.m_strName;
            
            // A fresh child collection replaces any earlier one, so children loaded before the
            // read are dropped.
            this.m_children = new DatabaseDimensionChildrenMembers(this.m_dimension, this, this.m_ags);
        }

        /// <summary>
        /// Called by the base with each meta flag; flag 1 carries the level as an Int32, and any
        /// other flag reads nothing here.
        /// </summary>
        protected override void InputReader(Reader reader, uint metaFlag)
        {
            switch(metaFlag)
            { 
                case 1: this.maxLevel = reader.ReadInt32();
                break;
            }
        }

        #endregion // ImplementationOf IResettable

        #region Factory Methods

        /// <summary>
        /// Pre-sets the name so that ReadMetaObject can look up and fill this single member, as
        /// LoadObjectMeta does with a member id.
        /// </summary>
        public static DatabaseDimensionMember CreateReadCreator(DatabaseDimension dimension, String name, DatabaseDimensionAliasGroups ags)
        {
            return new DatabaseDimensionMember(dimension, ags) { m_strName = name };
        }

        /// <summary>
        /// Returns a blank prototype that Proxy.MetaObjects gets in LoadObjectsMeta.
        /// </summary>
        public static IReadCreator CreateReadCreator(DatabaseDimension dimension, DatabaseDimensionAliasGroups ags)
        {
            return new DatabaseDimensionMember(dimension, ags);
        }

        /// <summary>
        /// Same prototype, with a parent that every instance it creates through CreateReader takes
        /// on.
        /// </summary>
        public static IReadCreator CreateReadCreator(DatabaseDimension dimension, DatabaseDimensionMember parent, DatabaseDimensionAliasGroups ags)
        {
            return new DatabaseDimensionMember(dimension, ags) { m_parent = parent };
        }

        /// <summary>
        ///  factory method to produce IRead
        /// </summary>
        /// <returns></returns>
        public IRead CreateReader()
        {
            // Returns a new blank instance with the same dimension, alias groups and parent
            // instead of filling this one, so each record read gets its own object.
            return new DatabaseDimensionMember(this.m_dimension, this.m_ags) { m_parent = this.m_parent };
        }
        #endregion // factory methods
        
    }

    /// <summary>
    /// Summary description for CubeDimensionSharedDirectMember.
    /// </summary>
    internal class CubeDimensionSharedDirectMember : NotifyObject, Api.CubeMember, InternalMember, InternalObject
    {
        #region Fields
        /// <summary>
        /// Cube-side dimension; both Dimension interface properties return it.
        /// </summary>
        protected CubeDimensionSharedDirect m_Dimension;

        /// <summary>
        /// Database member that backs this wrapper; id, name, type, weight, level, change state and
        /// renames all forward to it.
        /// </summary>
        protected Api.Member m_ReferencedMember;
        /// <summary>
        /// Wraps the referenced member's children, so child lookups also yield cube-side wrappers.
        /// </summary>
        protected CubeDimensionSharedDirectChildrenMembers m_Children;
        /// <summary>
        /// Null when built by the first constructor, which CreateObject in the cube collection
        /// uses.
        /// </summary>
        private CubeDimensionSharedHierarchyMember m_parent;
        /// <summary>
        /// Cube-level parents cache, separate from the referenced member's own Parents array.
        /// </summary>
        private selroTo.Arrays.CubeMembersArray m_parents;
        #endregion

        /// <summary>
        /// The child wrapper collection is built from ref_member.Children, so ref_member must not
        /// be null.
        /// </summary>
        public CubeDimensionSharedDirectMember(CubeDimensionSharedDirect dimension, Api.CubeAliasGroups ags, Api.Member ref_member)
        {
            this.m_Dimension = dimension;
            this.m_ReferencedMember = ref_member;

            this.m_Children = new CubeDimensionSharedDirectChildrenMembers(this, ref_member.Children, ags);
            this.m_parent = null;
        }

        public CubeDimensionSharedDirectMember(CubeDimensionSharedDirect dimension, CubeDimensionSharedHierarchyMember parent, Api.CubeAliasGroups ags, Api.Member ref_member)
        {
            this.m_parent = parent;
            this.m_Dimension = dimension;
            this.m_ReferencedMember = ref_member;
            this.m_Children = new CubeDimensionSharedDirectChildrenMembers(this, ref_member.Children, ags);
        }

        public CubeDimensionSharedDirect Dimension
        {
            get { return this.m_Dimension; }
        }

        public CubeDimensionSharedDirectChildrenMembers Children
        {
            get { return this.m_Children; }
        }

        public override String ToString()
        {
            return this.Id;
        }

        #region InternalObject members
        /// <summary>
        /// Casts the referenced member to InternalObject; a member that does not implement it
        /// throws InvalidCastException here.
        /// </summary>
        public uint InternalId { get { return ((InternalObject)(this.m_ReferencedMember)).InternalId; } }
        #endregion // InternalObject members

        #region Meta members
        public string Id { get { return this.m_ReferencedMember.Id; } }
        public string Name { get { return this.m_ReferencedMember.Name; } }
        public MetaType MetaType { get { return this.m_ReferencedMember.MetaType; } }
        public DateTime LastUpdated { get { return this.m_ReferencedMember.LastUpdated; } }
        /// <summary>
        /// Renaming goes to the database member, so every wrapper over that member sees the new
        /// name.
        /// </summary>
        public void Rename(String newName) { this.m_ReferencedMember.Rename(newName); }

        #endregion // Meta members

        #region IResettable Members

        /// <summary>
        /// Resets the database member first and then the wrapped children, which are built over
        /// that member's children.
        /// </summary>
        public void Reset()
        {
            ((IResettable)this.m_ReferencedMember).Reset();
            this.m_Children.Reset();
        }

        #endregion //IResettable Members
        #region member Member

        /// <summary>
        /// Both explicit Dimension properties return the same CubeDimensionSharedDirect, which
        /// serves as the plain Api.Dimension too.
        /// </summary>
        Api.Dimension Api.Member.Dimension
        {
            get { return this.Dimension; }
        }

        Api.CubeDimension Api.CubeMember.Dimension
        {
            get { return this.Dimension; }
        }

        public Api.CubeMember Parent
        {
            get { return this.m_parent; }
        }
        /// <summary>
        /// The member-level Parent gives the cube parent wrapper, not the parent of the referenced
        /// database member.
        /// </summary>
        Api.Member Api.Member.Parent
        {
            get { return Parent; }
        }

        /// <summary>
        /// Runs the finder with the cube dimension but the referenced member, filling a cube
        /// members array; the Api.Member view below instead returns the database member's own
        /// Parents.
        /// </summary>
        public selroTo.Api.CubeMembersArray Parents
        {
            get
            {
                HierarchyMemberFinder.Parents(this.m_Dimension, (InternalMember)this.m_ReferencedMember, ref m_parents);
                return m_parents;
            }
        }
        selroTo.Api.MembersArray Api.Member.Parents
        {
            get
            {
                return this.m_ReferencedMember.Parents;
            }
        }
        Api.ReferencedMembers Api.Member.Children
        {
            get { return this.Children; }
        }
        Api.ReferencedCubeMembers Api.CubeMember.Children
        {
            get { return this.Children; }
        }

        /// <summary>
        /// Setting Type or Weight changes the database member, which marks it modified;
        /// ApplyChanges here then sends it.
        /// </summary>
        public MemberType Type
        {
            get { return this.m_ReferencedMember.Type; }
            set { this.m_ReferencedMember.Type = value; }
        }
        
        public int Level
        {
            get { return this.m_ReferencedMember.Level; }
        }
        
        public int MaxLevel
        {
            get { return this.m_ReferencedMember.MaxLevel; }
        }

        public double Weight
        {
            get { return this.m_ReferencedMember.Weight; }
            set { this.m_ReferencedMember.Weight = value; }
        }

        /// <summary>
        /// Compares the referenced member's Id with obj, so a wrapper and its database member
        /// compare as equal.
        /// </summary>
        public int CompareTo(Object obj)
        {
            return this.m_ReferencedMember.CompareTo(obj);
        }
        #endregion

        #region interface selroTo.Api.IDumpObject
        /// <summary>
        /// Same layout as the database member's dump: the text, then the children one "|\t" step
        /// deeper.
        /// </summary>
        public void Dump(IDumpWriter dumpWriter, String offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(this.Text);
            ((IDumpCollection)this.Children).Dump(dumpWriter, offset + "|\t");
        }
        public String Text
        {
            get { return DumpHelper.DumpValueTypes(this); }
        }

        #endregion
        #region IChangeable

        /// <summary>
        /// Forwards to the database member, so pending changes made through any wrapper of it are
        /// sent.
        /// </summary>
        public void ApplyChanges()
        {
            this.m_ReferencedMember.ApplyChanges();
        }

        /// <summary>
        /// Read-only here; only the database member can clear it, which ApplyChanges does.
        /// </summary>
        public bool IsModified
        {
            get { return this.m_ReferencedMember.IsModified; }
        }
        #endregion
        /// <summary>
        /// Requires the referenced member to be an InternalMember, otherwise the cast throws.
        /// </summary>
        public String[] ParentsIds
        {
            get { return ((InternalMember)this.m_ReferencedMember).ParentsIds; }
        }

    }
    /// <summary>
    /// Summary description for DatabaseMembers.
    /// </summary>
    internal class DatabaseDimensionMembers : ResettableIncrementalMetaCollection<Api.Member, DatabaseDimensionMember, selroTo.Api.MembersArray>, Api.Members, IRefMetaCollection<Api.Member>
    {
        #region Fields
        /// <summary>
        /// Dimension passed to each proxy add, delete and read call.
        /// </summary>
        protected DatabaseDimension m_dimension;
        /// <summary>
        /// Resolves id expressions, with alias groups, against every member in this collection.
        /// </summary>
        protected MemberAliasResolveAmongAllMembers<Api.Member, Api.AliasGroup> m_resolver;
        #endregion
        private DatabaseDimensionAliasGroups m_ags;
        /// <summary>
        /// The resolver gets this collection and the alias groups, so it works from the members
        /// loaded here.
        /// </summary>
        public DatabaseDimensionMembers(DatabaseDimension dimension, DatabaseDimensionAliasGroups ags) : base (dimension.Connection)
        {
            this.m_dimension = dimension;
            this.m_ags = ags;
            this.m_resolver = new MemberAliasResolveAmongAllMembers<Api.Member, Api.AliasGroup>(this, ags);
        }
        internal MemberAliasResolveAmongAllMembers<Api.Member, Api.AliasGroup> Resolver { get { return this.m_resolver; } }

        #region interface selroTo.Api.Members
        public Api.Member Resolve(string idExpression)
        {
            return m_resolver.Resolve(idExpression);
        }

        public bool TryResolve(string idExpression, out Api.Member member)
        {
            return m_resolver.TryResolve(idExpression, out member);
        }

        public Api.Member TryResolve(string idExpression)
        {
            return m_resolver.TryResolve(idExpression);
        }

        #endregion
        #region Overrides of MetaCollection

        public override string ContainingElementKind
        {
            get { return Localization.MEMBER; }
        }

        public override string TargetCollectionKind
        {
            get { return Localization.Database_ALL_MEMBERS; }
        }
        #endregion  // Overrides of MetaCollection

        #region MetaCollection class members
        /// <summary>
        /// Creates an unsaved member that is not yet in the collection; it reaches the server only
        /// through Add or InsertBefore, which send members whose Id is still empty.
        /// </summary>
        public Api.Member NewItem(string name)
        {
            return new DatabaseDimensionMember(m_dimension, name, this.m_ags);
        }

        /// <summary>
        /// Adding by name alone is refused; callers use NewItem and then Add.
        /// </summary>
        Api.Member IRefMetaCollection<Api.Member>.Add(string name)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Inserts before the member now at index, so index must be valid for the indexer.
        /// </summary>
        public void InsertAt(int index, Api.Member member)
        {
            InsertBefore(this[index], member);
        }

        /// <summary>
        /// An empty id, or an id that TryGetValue does not find, leaves beforeMember null, which is
        /// the path Add takes.
        /// </summary>
        public void InsertBefore(string beforeMemberId, Api.Member member)
        {
            Api.Member beforeMember = null;
            if (!String.IsNullOrEmpty(beforeMemberId))
            {
                TryGetValue(beforeMemberId, out beforeMember);
            }
            InsertBefore(beforeMember, member);
        }

        /// <summary>
        /// Only members whose Id is still empty are sent; a member that already has an Id is
        /// skipped without error. The member must be a DatabaseDimensionMember for the cast.
        /// Proxy.Add is expected to give it an Id, and if it is still empty afterwards
        /// exAddItemFailed is thrown before any local insert. A null beforeMember is sent as
        /// UInt32.MaxValue.
        /// </summary>
        public void InsertBefore(Api.Member beforeMember, Api.Member member)
        {
            if (String.IsNullOrEmpty(member.Id))
            {
                try
                {
                    ((selroToConnection)this.Connection).Proxy.Add((DatabaseDimensionMember)member, m_dimension, beforeMember == null ? UInt32.MaxValue : ((InternalObject)beforeMember).InternalId, 0u);
                }
                catch
                {
                    throw;
                }
                if (String.IsNullOrEmpty(member.Id))
                    throw new garroRenException("exAddItemFailed", null, member.Name);

                Insert(member, IndexOf(beforeMember));
            }
        }

        /// <summary>
        /// Equivalent to InsertBefore with no member to insert before.
        /// </summary>
        public override void  Add(Api.Member item)
        {
            InsertBefore((Api.Member)null, item);
        }

        /// <summary>
        /// Deletes on the server first; if Delete throws, the local list is left unchanged.
        /// </summary>
        public override void RemoveAt(int nIndex)
        {
            Api.Member member = this.List[nIndex];
            ((selroToConnection)this.Connection).Proxy.Delete((DatabaseDimensionMember)member, m_dimension);
            base.RemoveAt(nIndex);
        }

        /// <summary>
        /// An id that is not in the collection is ignored, with no server call and no error.
        /// </summary>
        public override void RemoveAt(String id)
        {
            Api.Member member;
            if (this.TryGetValue(id, out member))
            {
                ((selroToConnection)this.Connection).Proxy.Delete((DatabaseDimensionMember)member, m_dimension);
                base.RemoveAt(id);
            }
        }

        #endregion // MetaCollection class members
        #region IDirectMemberCollection Implementierung

        /// <summary>
        /// Builds a read target that carries memberId as its name and lets ReadMetaObject fill it;
        /// returns null when the proxy reports that it could not read the member.
        /// </summary>
        protected override DatabaseDimensionMember LoadObjectMeta(string memberId)
        {
            DatabaseDimensionMember drm = DatabaseDimensionMember.CreateReadCreator(this.m_dimension, memberId, this.m_ags);
            if (((selroToConnection)m_connection).Proxy.ReadMetaObject(drm, m_dimension))
            {
                return drm;
            }
            return null;
        }

        /// <summary>
        /// Reads all members of the dimension in one proxy call, with a blank prototype that
        /// creates a fresh instance for each record.
        /// </summary>
        protected override System.Collections.Generic.ICollection<DatabaseDimensionMember> LoadObjectsMeta()
        {
            return ((selroToConnection)this.m_connection).Proxy.MetaObjects<DatabaseDimensionMember>(DatabaseDimensionMember.CreateReadCreator(m_dimension, m_ags), m_dimension);
        }

        /// <summary>
        /// The loaded objects are the members themselves, so no wrapper is built.
        /// </summary>
        protected override Api.Member CreateObject(DatabaseDimensionMember mbi)
        {
            return mbi;
        }


        #endregion

    }

    /// <summary>
    /// Summary description for CubeDimensionSharedDirectMembers.
    /// </summary>
    internal class CubeDimensionSharedDirectMembers : ResettableSharedDirectMetaCollection<Api.CubeMember, Api.Member, DatabaseDimensionMembers, selroTo.Api.CubeMembersArray>, Api.CubeMembers
    {
        #region Fields
        protected CubeDimensionSharedDirect m_Dimension;
        protected MemberAliasResolveAmongAllMembers<Api.CubeMember, Api.CubeAliasGroup> m_resolver;
        #endregion 

        /// <summary>
        /// Wraps the referenced database dimension's Members collection; this collection's items
        /// are built from its entries by CreateObject.
        /// </summary>
        internal CubeDimensionSharedDirectMembers(CubeDimensionSharedDirect dimension, CubeDimensionSharedDirectAliasGroups ags)
            : base(dimension.ReferencedDimension.Members)
        {
            this.m_Dimension = dimension;
            // Resolves against this cube collection, so it returns cube-side wrappers rather than
            // database members.
            this.m_resolver = new MemberAliasResolveAmongAllMembers<Api.CubeMember, Api.CubeAliasGroup>(this, ags);
        }
        public MemberAliasResolveAmongAllMembers<Api.CubeMember, Api.CubeAliasGroup> Resolver { get { return this.m_resolver; } }

        #region Default Implementation
        /// <summary>
        /// These explicit IMetaCollection&lt;Api.Member&gt; members expose the cube wrappers as
        /// plain members, by forwarding to the cube-typed methods.
        /// </summary>
        Api.Member IMetaCollection<Api.Member>.this[int index]
        {
            get
            {
                return this[index];
            }
        }

        Api.Member IMetaCollection<Api.Member>.this[string id]
        {
            get
            {
                return this[id];
            }
        }

        Api.Member IMetaCollection<Api.Member>.ItemEx(string id, out int index)
        {
            return ItemEx(id, out index);
        }

        /// <summary>
        /// Matches by Id only, so a database member and its cube wrapper give the same index.
        /// </summary>
        int IMetaCollection<Api.Member>.IndexOf(Api.Member a)
        {
            return IndexOf(a.Id);
        }

        bool IMetaCollection<Api.Member>.Contains(Api.Member a)
        {
            return Contains(a.Id);
        }

        /// <summary>
        /// Loads the list if needed and returns a new copy; changing the returned list does not
        /// change this collection.
        /// </summary>
        IList<Api.Member> IMetaCollection<Api.Member>.List
        {
            get
            {
                LoadObjectList();
                List<Api.Member> res = new List<Api.Member>(this.m_list.Count);
                foreach (Api.CubeMember member in this.m_list) res.Add(member);
                return res;
            }
        }

        void IMetaCollection<Api.Member>.CopyTo(IList<Api.Member> dst)
        {
            // dst is cleared first, so whatever it held before is lost even when this collection
            // is empty.
            LoadObjectList();
            dst.Clear();
            foreach (Api.CubeMember member in this.m_list) dst.Add(member);    
        }

        bool IMetaCollection<Api.Member>.TryGetValue(string id, out Api.Member m)
        {
            Api.CubeMember member;
            if (this.TryGetValue(id, out member))
            {
                m = member;
                return true;
            }
            m = null;
            return false;
        }

        /// <summary>
        /// Adapts the cube enumerator so callers can enumerate the items as Api.Member.
        /// </summary>
        IEnumerator<Api.Member> IEnumerable<Api.Member>.GetEnumerator()
        {
            return new ProxyEnumerator<Api.Member, Api.CubeMember>(this.GetEnumerator());
        }

        IList<Api.Member> IMetaCollection<Api.Member>.GetValues(IList<string> ids)
        {
            return (IList<Api.Member>)this.GetValues(ids);
        }

        Api.Member Api.Members.NewItem(string name)
        {
            return NewItem(name);
        }

        /// <summary>
        /// Only cube members can be added; any other Api.Member fails the cast.
        /// </summary>
        void IEditableMetaCollection<Api.Member>.Add(Api.Member item)
        {
            Add((Api.CubeMember)item);
        }

        void Api.Members.InsertAt(int index, Api.Member member)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void Api.Members.InsertBefore(Api.Member beforeMember, Api.Member member)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void Api.Members.InsertBefore(string beforeMemberId, Api.Member member)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
        #region Own Implementation
        public Api.CubeMember Resolve(string idExpression)
        {
            return m_resolver.Resolve(idExpression);
        }

        public Api.CubeMember TryResolve(string idExpression)
        {
            return m_resolver.TryResolve(idExpression);
        }

        public bool TryResolve(string idExpression, out Api.CubeMember member)
        {
            return m_resolver.TryResolve(idExpression, out member);
        }

        #endregion

        #region Untersuchungsmethoden

        /// <summary>
        /// These explicit resolvers run the cube resolver and hand back its cube member as
        /// Api.Member.
        /// </summary>
        Api.Member IObjectResolve<Api.Member>.Resolve(String idExpression)
        {
            return m_resolver.Resolve(idExpression);
        }

        Api.Member IObjectResolve<Api.Member>.TryResolve(String idExpression)
        {
            return m_resolver.TryResolve(idExpression);
        }

        bool IObjectResolve<Api.Member>.TryResolve(String idExpression, out Api.Member member)
        {
            Api.CubeMember m;
            if (m_resolver.TryResolve(idExpression, out m))
            {
                member = m;
                return true;
            }
            member = null;
            return false;
        }

        #endregion

        #region Overrides of MetaCollection

        /// <summary>
        /// Each database member gets a new wrapper with the cube's alias groups and no parent.
        /// </summary>
        protected override Api.CubeMember CreateObject(Api.Member m)
        {
            return new CubeDimensionSharedDirectMember(this.m_Dimension, this.m_Dimension.AliasGroups, m);
        }

        public override string ContainingElementKind
        {
            get { return Localization.MEMBER; }
        }

        public override string TargetCollectionKind
        {
            get { return Localization.CUBE_ALL_MEMBERS; }
        }

        public CubeDimensionSharedDirect Dimension
        {
            get { return this.m_Dimension; }
        }
        /// <summary>
        /// Only items with an empty Id are sent to the server. Afterwards the item is looked up by
        /// its Name through the indexer, and that Id is copied onto the item, which must be a
        /// ResettableObject; if the Id is still empty, exAddItemFailed is thrown.
        /// </summary>
        public override void Add(Api.CubeMember item)
        {
            if (String.IsNullOrEmpty(item.Id))
            {
                try
                {
                    ((selroToConnection)this.m_Dimension.Connection).Proxy.AddItem(item);
                }
                catch
                {
                    throw;
                }
                ((ResettableObject)item).Id = this[item.Name].Id;
                if(String.IsNullOrEmpty(item.Id))
                    throw new garroRenException("exAddItemFailed", null, item.Name);
            }
        }

        /// <summary>
        /// Deletes on the server before local removal, as in the database collection.
        /// </summary>
        public override void RemoveAt(int nIndex)
        {
            Api.CubeMember member = this.List[nIndex];
            ((selroToConnection)this.m_Dimension.Connection).Proxy.Delete(member);
            base.RemoveAt(nIndex);
        }

        /// <summary>
        /// Unknown ids are ignored without a server call.
        /// </summary>
        public override void RemoveAt(String id)
        {
            Api.CubeMember member;
            if (this.TryGetValue(id, out member))
            {
                ((selroToConnection)this.m_Dimension.Connection).Proxy.Delete(member);
                base.RemoveAt(id);
            }
        }
        #endregion
        #region Not Implemented
        /// <summary>
        /// Subscribing or unsubscribing to these member-array events throws NotSupportedException.
        /// </summary>
        event NotifyCollectionHandler<selroTo.Api.MembersArray> selroTo.Api.INotifyCollection<selroTo.Api.MembersArray>.OnAdd
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        event NotifyCollectionHandler<selroTo.Api.MembersArray> selroTo.Api.INotifyCollection<selroTo.Api.MembersArray>.OnDelete
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }
        /// <summary>
        /// Creates nothing: it looks the name up as an id and returns the existing cube member, or
        /// null when none matches.
        /// </summary>
        public Api.CubeMember NewItem(String name)
        {
            Api.CubeMember result;
            if (this.TryGetValue(name, out result))
                return result;
            else
                return null;
        }
        #endregion
    }


    /// <summary>
    /// Summary description for DatabaseDimensionSubsetMembers.
    /// </summary>
    internal class DatabaseDimensionSubsetMembers : ResettableMetaCollection<Api.Member, DatabaseDimensionMember, selroTo.Api.MembersArray>, Api.ReferencedMembers
    {
        #region Fields Methoden
        /// <summary>
        /// Subset whose connection and dimension are used for the reference calls and for loading.
        /// </summary>
        protected DatabaseDimensionSubset m_Subset;
        private DatabaseDimensionAliasGroups m_ags;
        /// <summary>
        /// Resolves only against the members that belong to this subset, not the whole dimension.
        /// </summary>
        protected MemberAliasResolveAmongSetOfMembers<Api.Member, Api.AliasGroup> m_resolver;

        internal DatabaseDimensionSubsetMembers(DatabaseDimensionSubset subset, DatabaseDimensionAliasGroups ags)
            : base(subset.Connection, true)
        {
            this.m_Subset = subset;
            this.m_ags = ags;
            this.m_resolver = new MemberAliasResolveAmongSetOfMembers<Api.Member, Api.AliasGroup>(this, ags);
        }
        #endregion

        #region Untersuchungsmethoden

        public Api.Member Resolve(string idExpression)
        {
            return m_resolver.Resolve(idExpression);
        }

        public Api.Member TryResolve(string idExpression)
        {
            return m_resolver.TryResolve(idExpression);
        }

        public bool TryResolve(string idExpression, out Api.Member member)
        {
            return m_resolver.TryResolve(idExpression, out member);
        }
        
        #endregion
        #region Overrides of MetaCollection
        public override string ContainingElementKind
        {
            get { return Localization.MEMBER; }
        }

        public override string TargetCollectionKind
        {
            get { return Localization.Database_SUBSET_MEMBERS; }
        }

        /// <summary>
        /// The item must already be in the subset dimension's Members; the server reference is
        /// added before the local list changes, and an unknown member throws exRefObjectNotExist.
        /// </summary>
        public override void Add(Api.Member item)
        {
            if (this.m_Subset.Dimension.Members.Contains(item))
            {
                ((selroToConnection)this.Connection).Proxy.AddReferenceItem(this.m_Subset, item);
                base.Add(item);
            }
            else
            {
                throw new garroRenException("exRefObjectNotExist");
            }
        }

        /// <summary>
        /// Removes the server reference first; the member itself stays in the dimension.
        /// </summary>
        public override void RemoveAt(int nIndex)
        {
            Api.Member member = this[nIndex];
            ((selroToConnection)this.Connection).Proxy.DeleteReference(this.m_Subset, member);
            base.RemoveAt(nIndex);
        }

        /// <summary>
        /// Ids not in the subset are ignored.
        /// </summary>
        public override void RemoveAt(String id)
        {
            Api.Member member;
            if (TryGetValue(id, out member))
            {
                ((selroToConnection)Connection).Proxy.DeleteReference(this.m_Subset, member);
                base.RemoveAt(id);
            }
        }


        /// <summary>
        /// Add a member to the subset
        /// </summary>
        /// <param name="name">name of the member</param>
        /// <returns>the newly added instance</returns>
        public Api.Member Add(String name)
        {
            // A name already in the subset returns that member with no server call. Otherwise the
            // name is looked up among the dimension's members, referenced on the server and then
            // added locally; a name not in the dimension throws exRefObjectNotExist.
            Api.Member m;
            if (TryGetValue(name, out m))
            {
                return m;
            }
            if (m_Subset.Dimension.Members.TryGetValue(name, out m))
            {
                ((selroToConnection)Connection).Proxy.AddReferenceItem(this.m_Subset, m);
                base.Add(m);
            }
            else
            {
                throw new garroRenException("exRefObjectNotExist");
            }
            return m;
        }
        #endregion // Overrides of MetaCollection
        #region IDirectMemberCollection Implementierung

        /// <summary>
        /// Reads the subset's member records with a prototype bound to the subset's dimension and
        /// alias groups.
        /// </summary>
        protected override System.Collections.Generic.ICollection<DatabaseDimensionMember> LoadObjectsMeta()
        {
            return ((selroToConnection)this.m_connection).Proxy.MetaObjects<DatabaseDimensionMember>(DatabaseDimensionMember.CreateReadCreator(m_Subset.Dimension, this.m_ags), m_Subset, null, m_Subset.Dimension);
        }

        /// <summary>
        /// Each record is passed to the dimension's EnsureMember, and the member it returns is what
        /// this collection holds.
        /// </summary>
        protected override Api.Member CreateObject(DatabaseDimensionMember mbi)
        {
            return this.m_Subset.Dimension.EnsureMember(mbi);
        }

        #endregion
    }

}
