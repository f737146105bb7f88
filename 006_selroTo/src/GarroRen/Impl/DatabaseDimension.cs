/*
 * Models a dimension that belongs directly to a database rather than to a cube, and owns its
 * member, root, subset, property-group and alias-group collections. Each constructor creates a
 * single alias-group collection and passes that same instance to the member and root collections,
 * so every member resolves aliases against the dimension's own alias groups. Most Ensure methods
 * return the cached object for a given id, and create and add one when it is missing; the
 * EnsureNew methods instead look the object up by name and throw when it is absent. MaxLevel is
 * fetched lazily through the connection proxy, and Reset clears that value together with every
 * collection. A modified dimension is written back through ApplyChanges.
 */
using System;

namespace selroTo.GarroRen.Impl
{
    internal class DatabaseDimension : ResettableObject, Api.Dimension
    {
        /// <summary>
        /// Puts MaxLevel back to the -1 sentinel so it is fetched again, then empties every
        /// collection so they are reloaded on next access.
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
        public DB Database { get { return m_Database; } }
        /// <summary>
        /// Only this dimension's timestamp is updated; the owning database is not stamped.
        /// </summary>
        public override bool IsModified {
            get {
                return m_nIsModified;
            }
            set {
                m_nIsModified = value;
                if( m_nIsModified ) {
                    UpdateTimestamp();
                }
            }
        }
        /// <summary>
        /// A null value is stored as an empty string. Once the dimension is already modified, every
        /// assignment is written, even one equal to the current text.
        /// </summary>
        public string Description {
            get {
                return m_strDescription;
            }
            set {
                if( IsModified || string.Compare( m_strDescription, value ) != 0 ) {
                    m_strDescription = ( value == null ) ? string.Empty : value;
                    IsModified = true;
                }
            }
        }
        /// <summary>
        /// Any negative value, including the -1 set by the field initializer and by Reset, triggers
        /// one proxy call for this dimension's id; the result is cached until the next Reset.
        /// </summary>
        public int MaxLevel {
            get {
                if( m_MaxLevel < 0 ) {
                    m_MaxLevel = ((selroToConnection)m_connection).Proxy.DimensionMaxLevel( m_strId );
                }
                return m_MaxLevel;
            }
        }
        /// <summary>
        /// Classifies members by their parents' levels instead of asking the server. A member with
        /// no parents belongs to level 0; otherwise it belongs to level n when at least one parent
        /// has level n-1, and the break adds it only once even with several such parents. Example:
        /// root A (level 0), B under A, C under B; level 1 yields only B, because B's parent A has
        /// level 0 while C's parent B has level 1. A parentless member never matches a level other
        /// than 0, because its loop over parents is empty.
        /// </summary>
        public selroTo.Api.MembersArray FindMembersByLevel( int level )
        {
            selroTo.Arrays.MembersArray members = new selroTo.Arrays.MembersArray();

            for( int i = 0; i < this.Members.Count; i++ ) {
                Api.Member member = this.Members[i];
                Api.MembersArray parents = member.Parents;
                if( parents.Count == 0 && level == 0 ) {
                    members.Add( member );
                }
                else {
                    foreach( Api.Member parentMember in parents ) {
                        if( parentMember.Level == level - 1 ) {
                            members.Add( member );
                            break;
                        }
                    }
                }
            }

            return members;
        }

        Api.Database Api.Dimension.Database { get { return this.Database; } }
        Api.Members Api.Dimension.Members { get { return m_Members; } }
        Api.ReferencedMembers Api.Dimension.Roots { get { return m_Roots; } }
        Api.Subsets Api.Dimension.Subsets { get { return m_Subsets; } }
        Api.PropertyGroups Api.Dimension.PropertyGroups { get { return m_PropertyGroups; } }
        Api.AliasGroups Api.Dimension.AliasGroups { get { return m_AliasGroups; } }

        public DatabaseDimensionMembers Members { get { return m_Members; } }
        public DatabaseDimensionRootMembers Roots { get { return m_Roots; } }
        public DatabaseDimensionSubsets Subsets { get { return m_Subsets; } }
        public DatabaseDimensionPropertyGroups PropertyGroups { get { return m_PropertyGroups; } }
        public DatabaseDimensionAliasGroups AliasGroups { get { return m_AliasGroups; } }

        /// <summary>
        /// Looks the id up among members already cached, so repeated calls for the same id return
        /// the same instance instead of adding duplicates. A new member gets the dimension's shared
        /// alias groups.
        /// </summary>
        public Api.Member EnsureMember( MemberInfo mbi )
        {
            Api.Member retVal;
            if( this.m_Members.TryGetCachedValue( mbi.Id, out retVal ) ) {
                return retVal;
            } else {
                retVal = new DatabaseDimensionMember( this, mbi, this.m_AliasGroups );
                this.m_Members.Add( retVal );
            }
            return retVal;
        }
        /// <summary>
        /// Returns the cached instance with the same id when there is one; otherwise it returns the
        /// given member without adding it to the collection.
        /// </summary>
        public Api.Member EnsureMember( DatabaseDimensionMember member )
        {
            Api.Member retVal;
            if( this.m_Members.TryGetCachedValue( member.Id, out retVal ) ) {
                return retVal;
            }

            return member;
        }
        /// <summary>
        /// Looks up by name rather than by id. A name not found throws garroRenException with the
        /// message key "exMetaMustExistInSuperSet".
        /// </summary>
        public Api.Member EnsureNewMember( string name )
        {
            Api.Member retVal;
            if( this.m_Members.TryGetValue( name, out retVal ) ) {
                return retVal;
            }

            throw new garroRenException( "exMetaMustExistInSuperSet" );
        }
        /// <summary>
        /// Same cache-or-create rule as EnsureMember, keyed by the property group's id.
        /// </summary>
        public Api.PropertyGroup EnsurePropertyGroup( PropertyGroupInfo pgi )
        {
            Api.PropertyGroup retVal;
            if( this.m_PropertyGroups.TryGetCachedValue( pgi.Id, out retVal ) ) {
                return retVal;
            } else {
                retVal = new DatabaseDimensionPropertyGroup( this, pgi );
                this.m_PropertyGroups.Add( retVal );
            }
            return retVal;
        }
        /// <summary>
        /// Same cache-or-create rule, keyed by the alias group's id, and adding to the same
        /// collection that members use for alias lookups.
        /// </summary>
        public Api.AliasGroup EnsureAliasGroup( AliasGroupInfo agi )
        {
            Api.AliasGroup retVal;
            if( this.m_AliasGroups.TryGetCachedValue( agi.Id, out retVal ) ) {
                return retVal;
            } else {
                retVal = new DatabaseDimensionAliasGroup( this, agi );
                this.m_AliasGroups.Add( retVal );
            }
            return retVal;
        }
        /// <summary>
        /// Name lookup that throws the same garroRenException as EnsureNewMember when the alias
        /// group is missing.
        /// </summary>
        public Api.AliasGroup EnsureNewAliasGroup( string name )
        {
            Api.AliasGroup retVal;
            if( this.m_AliasGroups.TryGetValue( name, out retVal ) ) {
                return retVal;
            }

            throw new garroRenException( "exMetaMustExistInSuperSet" );
        }
        /// <summary>
        /// Writes this dimension's text at the offset, then each collection one level deeper in the
        /// order members, roots, subsets, alias groups, property groups.
        /// </summary>
        public override void Dump( Api.IDumpWriter dumpWriter, string offset )
        {
            dumpWriter.Write( offset );
            dumpWriter.WriteLine( this.Text );
            this.Members.Dump( dumpWriter, offset + "|\t" );
            this.Roots.Dump( dumpWriter, offset + "|\t" );
            this.Subsets.Dump( dumpWriter, offset + "|\t" );
            this.AliasGroups.Dump( dumpWriter, offset + "|\t" );
            this.PropertyGroups.Dump( dumpWriter, offset + "|\t" );
        }

        #region privates
        protected string m_strDescription = string.Empty;
        /// <summary>
        /// -1 marks MaxLevel as not yet loaded.
        /// </summary>
        protected int m_MaxLevel = -1;

        protected DB m_Database;
        protected DatabaseDimensionMembers m_Members;
        protected DatabaseDimensionRootMembers m_Roots;
        protected DatabaseDimensionSubsets m_Subsets;
        protected DatabaseDimensionPropertyGroups m_PropertyGroups;
        protected DatabaseDimensionAliasGroups m_AliasGroups;
        #endregion

        #region Constructors

        /// <summary>
        /// The alias-group collection is built first because the member and root collections need
        /// it in their constructors; the same instance then becomes m_AliasGroups.
        /// </summary>
        internal DatabaseDimension( DB db, Api.Old.DimensionInfo di )
            : base( db.Connection, di, Api.MetaType.Dimension )
        {
            m_Database = db;
            m_strDescription = di.description;
            m_MaxLevel = di.max_level;

            DatabaseDimensionAliasGroups aliasGroups = new DatabaseDimensionAliasGroups( this );

            m_Members = new DatabaseDimensionMembers( this, aliasGroups );
            m_Roots = new DatabaseDimensionRootMembers( this, aliasGroups );
            m_Subsets = new DatabaseDimensionSubsets( this );
            m_PropertyGroups = new DatabaseDimensionPropertyGroups( this );
            m_AliasGroups = aliasGroups;
        }

        /// <summary>
        /// Used for a dimension known only by name: the description stays empty and MaxLevel keeps
        /// -1, so the first read fetches it from the server.
        /// </summary>
        internal DatabaseDimension( DB db, string Name )
            : base( db.Connection, Name, Api.MetaType.Dimension )
        {
            m_Database = db;

            DatabaseDimensionAliasGroups aliasGroups = new DatabaseDimensionAliasGroups( this );
            m_Members = new DatabaseDimensionMembers( this, aliasGroups );
            m_Roots = new DatabaseDimensionRootMembers( this, aliasGroups );
            m_Subsets = new DatabaseDimensionSubsets( this );
            m_PropertyGroups = new DatabaseDimensionPropertyGroups( this );
            m_AliasGroups = aliasGroups;
        }
        #endregion

        /// <summary>
        /// Sends the dimension through the proxy only while it is modified, then clears the flag;
        /// if the proxy throws, the flag stays set.
        /// </summary>
        public void ApplyChanges()
        {
            if( this.IsModified ) {
                ( (selroToConnection)Connection ).Proxy.ApplyChanges( this );
                this.IsModified = false;
            }
        }

        #region Api.Dimension Members

        public Api.DimensionAccessRightGroups Groups {
            get { throw new NotImplementedException(); }
        }

        #endregion
    }
}
