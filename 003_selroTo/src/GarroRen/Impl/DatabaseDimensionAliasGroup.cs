using selroTo.ProxyObjects;
using selroTo.Api;
using selroTo.Tcp;
using selroTo.Tcp.RW;

namespace selroTo.GarroRen.Impl {
    #region DatabaseDimensionAliasGroup

    /// <summary>
    /// this object represents an alias grouping related to specific 
    /// <C>DatabaseDimension</C>. The standard aliases that are delivered with every 
    /// selroTo database are accessible via this class.
    /// </summary>
    internal class DatabaseDimensionAliasGroup
        : ResettableObject
        , Api.AliasGroup
        , IReadCreator {

        protected DatabaseDimension m_Dimension; 
        protected DatabaseDimensionAliasGroupAliases m_Aliases;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="dim"> the dimension that may have several <C>AliasGroups</C></param>
        /// <param name="name"> the alias groups's designator</param>
        internal DatabaseDimensionAliasGroup(DatabaseDimension dim, string name)
            : base(dim.Connection, name, MetaType.AliasGroup) {
            m_Dimension = dim;
            m_Aliases = new DatabaseDimensionAliasGroupAliases(dim, this);
        }

        internal DatabaseDimensionAliasGroup(DatabaseDimension dim, AliasGroupInfo agi)
            : base(dim.Connection, agi, MetaType.AliasGroup) {
            m_Dimension = dim;
            m_Aliases = new DatabaseDimensionAliasGroupAliases(dim, this);}

        protected DatabaseDimensionAliasGroup(DatabaseDimension dim) :
            base(dim.Connection, MetaType.AliasGroup) {
            m_Dimension = dim;}
    
        #region AliasGroup

        Api.Aliases Api.AliasGroup.Aliases {
            get { return m_Aliases; }}

        Api.Dimension Api.AliasGroup.Dimension { get { return Dimension; } }

        /// <summary>
        /// translates a member to an alias parallel to the member dictionary 
        /// of the aliasgrouping object
        /// </summary>
        /// <param name="strMemberId"></param>
        /// <returns></returns>
        public string MemberToAlias(string strMemberId) {
            // Falls back to the member Id itself when the member has no alias.
            Api.Alias a = m_Aliases.MemberToAlias(strMemberId);
            if(a != null) {
                return a.Id;}
            return strMemberId;}

        /// <summary>
        /// translates an alias to the corresponding member
        /// role of alias group is ignored
        /// returns a new member, if there are no corresponding one
        /// </summary>
        /// <param name="strAlias"></param>
        /// <returns></returns>
        public Api.Member AliasToMember(string strAlias) {
            Api.Member member = m_Aliases.AliasToMember(strAlias);
            if(member != null) {
                return member;}
            // A miss in the aliases is looked up as a member name in the dimension, so an unknown
            // string surfaces whatever the members indexer does.
            return m_Dimension.Members[strAlias];}
        #endregion

        #region ResettableObject Overriden

        /// <summary>
        /// reset functionality (flush member cache)
        /// </summary>
        public override void Reset() {
            m_Aliases.Reset();
        }

        /// <summary>
        /// Property: IsModified
        /// see Proxy.IsModified
        /// </summary>
        public override bool IsModified {
            get { return m_nIsModified; }
            set {
                m_nIsModified = value;
                // Marking the group as modified also stamps its dimension.
                if(m_nIsModified) {
                    this.UpdateTimestamp();
                    m_Dimension.UpdateTimestamp();}
            }
        }
        #endregion

        #region Read-only Properties
        /// <summary>
        /// returns aliased dimension
        /// </summary>
        public DatabaseDimension Dimension {
            get { return m_Dimension; }}

        /// <summary>
        /// a proxy class for handling alias groupings; the aliases group contains a dictionary of <C>Alias</C>-objects
        /// the group represents
        /// </summary>
        public DatabaseDimensionAliasGroupAliases Aliases {
            get { return m_Aliases; }}

        #endregion

        #region Overrides

		public override void Dump(IDumpWriter dumpWriter, string offset) {
			dumpWriter.Write(offset);
			dumpWriter.WriteLine(Text);
            Aliases.Dump(dumpWriter, offset + "|\t");}
        #endregion

        #region IWriteObject Protocol

        public override void Write(Writer writer) {
            // The dimension's internal id is written ahead of the base fields; Read skips it
            // because the reader already belongs to a dimension.
            writer.Write(m_Dimension.InternalId);
            base.Write(writer);}


        public override void Read(Reader reader) {
            // to be fetched in creator
            reader.ReadUInt32();
            base.Read(reader);
            // The aliases collection is created only here, after the name is read, since it is
            // keyed to this group.
            m_Aliases = new DatabaseDimensionAliasGroupAliases(Dimension, this);
            // Groups are identified by name.
            m_strId = m_strName;}


        /// <summary>
        /// creation method (<C>IReadCreator</C> interface)
        /// </summary>
        public static IReadCreator CreateReadCreator(DatabaseDimension dim) {
            // Uses the protected constructor, which leaves m_Aliases unset until Read runs.
            return new DatabaseDimensionAliasGroup(dim);}

        public IRead CreateReader() {
            return new DatabaseDimensionAliasGroup(m_Dimension);}
        #endregion

    }
    #endregion

}
