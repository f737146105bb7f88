/*
 * Implements the part of a cube's dimension that is shared across dimension kinds, leaving the
 * concrete member, root, subset, property-group and alias-group collections to derived classes
 * through the type parameters M, R, S, P and A. Each parameter is constrained to both its
 * cube-level and its dimension-level interface, so one stored field can be handed out through the
 * explicit Api.Dimension members, the explicit Api.CubeDimension members and the typed public
 * properties. MaxLevel is fetched lazily from the connection's proxy and cached, and Reset clears
 * that cache along with every collection. Setting IsModified to true stamps both the dimension and
 * its owning cube, and ApplyChanges pushes pending edits through the proxy.
 */
namespace selroTo.GarroRen.Impl
{
    abstract class CubeDimension<M, R, S, P, A> : ResettableObject, Api.CubeDimension
            where M : Api.CubeMembers, Api.Members
            where R : Api.ReferencedCubeMembers, Api.ReferencedMembers
            where S : Api.CubeSubsets, Api.Subsets
            where P : Api.CubePropertyGroups, Api.PropertyGroups
            where A : Api.CubeAliasGroups, Api.AliasGroups
    {
        public CubeDimension( DBCube cube, selroTo.Api.Old.CubeDimensionInfo di )
            : base( cube.Connection, di, Api.MetaType.Dimension )
        {
            m_Cube = cube;
            m_strDescription = di.description;
            m_MaxLevel = di.max_level;
        }
        public CubeDimension( DBCube cube, string Name )
            : base( cube.Connection, Name, Api.MetaType.Dimension )
        {
            m_Cube = cube;
            m_strDescription = string.Empty;
        }

        public abstract Api.CubeMembersArray FindMembersByLevel( int level );
        /// <summary>
        /// Sets MaxLevel back to the -1 sentinel so the next read asks the server again, then
        /// resets each of the five collections; each one must implement IResettable or the cast
        /// throws InvalidCastException.
        /// </summary>
        public override void Reset()
        {
            this.m_MaxLevel = -1;
            ( (IResettable)m_Members ).Reset();
            ( (IResettable)m_Roots ).Reset();
            ( (IResettable)m_Subsets ).Reset();
            ( (IResettable)m_PropertyGroups ).Reset();
            ( (IResettable)m_AliasGroups ).Reset();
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
                if( this.IsModified || string.Compare( m_strDescription, value ) != 0 ) {
                    m_strDescription = ( value == null ) ? string.Empty : value;
                    this.IsModified = true;
                }
            }
        }
        /// <summary>
        /// Any negative cached value means the level is not known yet, so one proxy call for this
        /// dimension's id fills the cache and later reads reuse it until Reset.
        /// </summary>
        public virtual int MaxLevel {
            get {
                if( m_MaxLevel < 0 ) {
                    m_MaxLevel = ((selroToConnection)m_connection).Proxy.DimensionMaxLevel( m_strId );
                }
                return m_MaxLevel;
            }
        }
        public Api.Database Database {
            get {
                return m_Cube.Database;
            }
        }
        /// <summary>
        /// These explicit implementations and the Api.CubeDimension ones below return the same
        /// field instances as the typed public properties; only the static type differs.
        /// </summary>
        Api.Members Api.Dimension.Members {
            get { return m_Members; }
        }
        Api.ReferencedMembers Api.Dimension.Roots {
            get { return m_Roots; }
        }
        Api.Subsets Api.Dimension.Subsets {
            get { return m_Subsets; }
        }
        Api.PropertyGroups Api.Dimension.PropertyGroups {
            get { return m_PropertyGroups; }
        }
        Api.AliasGroups Api.Dimension.AliasGroups {
            get { return m_AliasGroups; }
        }
        public Api.Cube Cube {
            get { return m_Cube; }
        }
        Api.CubeMembers Api.CubeDimension.Members {
            get { return m_Members; }
        }
        Api.ReferencedCubeMembers Api.CubeDimension.Roots {
            get { return m_Roots; }
        }
        Api.CubeSubsets Api.CubeDimension.Subsets {
            get { return m_Subsets; }
        }
        Api.CubePropertyGroups Api.CubeDimension.PropertyGroups {
            get { return m_PropertyGroups; }
        }
        Api.CubeAliasGroups Api.CubeDimension.AliasGroups {
            get { return m_AliasGroups; }
        }
        public Api.DimensionAccessRightGroups Groups {
            get { return m_accessRightGroup; }
        }
        /// <summary>
        /// Sends the dimension through the proxy only while it is modified, and clears the flag
        /// afterwards. If the proxy call throws, the flag stays set, so a later call sends it
        /// again.
        /// </summary>
        public void ApplyChanges()
        {
            if( this.IsModified ) {
                ((selroToConnection)Connection).Proxy.ApplyChanges( this );
                this.IsModified = false;
            }
        }
        /// <summary>
        /// The double cast through object compiles between the two array interfaces; at run time it
        /// throws InvalidCastException unless the derived class's array also implements
        /// Api.MembersArray.
        /// </summary>
        Api.MembersArray Api.Dimension.FindMembersByLevel( int level ) { return (Api.MembersArray)(object)FindMembersByLevel( level ); }

        #region IChangeable Members

        /// <summary>
        /// Only a change to true touches timestamps: the dimension's own timestamp and the owning
        /// cube's, so the cube also appears changed. Setting false leaves both timestamps as they
        /// are.
        /// </summary>
        public override bool IsModified {
            get {
                return m_nIsModified;
            }
            set {
                m_nIsModified = value;
                if( m_nIsModified ) {
                    UpdateTimestamp();
                    m_Cube.UpdateTimestamp();
                }
            }
        }
        #endregion

        public M Members { get { return m_Members; } }
        public R Roots { get { return m_Roots; } }
        public S Subsets { get { return m_Subsets; } }
        public P PropertyGroups { get { return m_PropertyGroups; } }
        public A AliasGroups { get { return m_AliasGroups; } }
        /// <summary>
        /// Writes this dimension's text at the given offset, then each collection one level deeper
        /// using the prefix offset + "|\t", in the order members, roots, subsets, alias groups,
        /// property groups.
        /// </summary>
        public override void Dump( Api.IDumpWriter dumpWriter, string offset )
        {
            dumpWriter.Write( offset );
            dumpWriter.WriteLine( this.Text );
            ( (IDumpCollection)this.Members ).Dump( dumpWriter, offset + "|\t" );
            ( (IDumpCollection)this.Roots ).Dump( dumpWriter, offset + "|\t" );
            ( (IDumpCollection)this.Subsets ).Dump( dumpWriter, offset + "|\t" );
            ( (IDumpCollection)this.AliasGroups ).Dump( dumpWriter, offset + "|\t" );
            ( (IDumpCollection)this.PropertyGroups ).Dump( dumpWriter, offset + "|\t" );
        }
        #region privates
        protected DBCube m_Cube;
        protected string m_strDescription;
        /// <summary>
        /// Holds -1 while the maximum level is not yet loaded from the server.
        /// </summary>
        protected int m_MaxLevel;
        protected M m_Members;
        protected R m_Roots;
        protected S m_Subsets;
        protected P m_PropertyGroups;
        protected A m_AliasGroups;
        /// <summary>
        /// Returned by Groups; it is not assigned in this class.
        /// </summary>
        protected Api.DimensionAccessRightGroups m_accessRightGroup;
        #endregion
    }
}
