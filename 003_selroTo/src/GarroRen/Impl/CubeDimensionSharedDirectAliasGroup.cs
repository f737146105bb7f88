using System;
using selroTo.Api;
using selroTo.ProxyObjects;
using selroTo.Arrays;

namespace selroTo.GarroRen.Impl {
    #region CubeDimensionSharedDirectAliasGroup

    /// <summary>
    /// <C>CubeDimensionSharedDirectAliasGroup</C>
    /// </summary>
    internal abstract class CubeDimensionSharedDirectAliasGroup<D, A>
        : NotifyObject
        , Api.CubeAliasGroup
            where D : ResettableObject, Api.CubeDimension, ICubeMembersSource
            where A : Api.CubeAliases, Api.Aliases {

        /// <summary>
        /// the aliased dimension
        /// </summary>
        protected D m_Dimension;

        protected Api.AliasGroup m_ReferencedAliasGroup;


        /// <summary>
        /// the grouped aliases
        /// </summary>
        protected A m_Aliases;


        /// <summary>
        /// constructor
        /// </summary>
        internal CubeDimensionSharedDirectAliasGroup(D dim, Api.AliasGroup ref_ag) {
            m_Dimension = dim;
            m_ReferencedAliasGroup = ref_ag;}

        #region InternalObject

        /// <summary>
        /// Internal Id
        /// </summary>
        public uint InternalId {
            get {
                // The cast requires the referenced group to also implement InternalObject.
                return ((InternalObject)m_ReferencedAliasGroup).InternalId;}}

        /// <summary>
        /// Id
        /// </summary>
        public string Id {
            get {
                return m_ReferencedAliasGroup.Id;}}

        /// <summary>
        /// Name
        /// </summary>
        public string Name {
            get {
                return m_ReferencedAliasGroup.Name;}}

        /// <summary>
        /// MetaType
        /// </summary>
        public MetaType MetaType {
            get {
                return m_ReferencedAliasGroup.MetaType;}}

        /// <summary>
        /// LastUpdated
        /// </summary>
        public DateTime LastUpdated {
            get {
                return m_ReferencedAliasGroup.LastUpdated;}}

        /// <summary>
        /// Reset
        /// </summary>
        public void Reset() {
            ((IResettable)m_Aliases).Reset();}
        #endregion

        #region AliasGroup

        Api.CubeAliases Api.CubeAliasGroup.Aliases {
            get { return m_Aliases; }}

        Api.Aliases Api.AliasGroup.Aliases {
            get { return m_Aliases; }}

        Api.Dimension Api.AliasGroup.Dimension {
            get { return m_Dimension; }}

        Api.CubeDimension Api.CubeAliasGroup.Dimension { 
            get { return m_Dimension; }}

        /// <summary>
        /// translates a member to an alias parallel to the member dictionary 
        /// of the aliasgrouping object
        /// </summary>
        /// <param name="strMemberId"></param>
        /// <returns></returns>
        public string MemberToAlias(string strMemberId) {
            Api.CubeAlias a = ((Api.CubeAliases)m_Aliases).MemberToAlias(strMemberId);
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
        public Api.CubeMember AliasToMember(string strAlias) {
            // Without a matching alias, the string is treated as a member name of the cube
            // dimension.
            Api.CubeMember member = ((Api.CubeAliases)m_Aliases).AliasToMember(strAlias);
            if(member != null) {
                return member;}
            return ((IMetaCollection<Api.CubeMember>)m_Dimension.Members)[strAlias];}

        Api.Member Api.AliasGroup.AliasToMember(string strAlias) {
            return this.AliasToMember(strAlias);}

        #endregion

        #region Read Only Properties

        /// <summary>
        /// returns aliased dimension
        /// </summary>
        public D Dimension {
            get { return m_Dimension; }}

        /// <summary>
        /// returns referenced alias group
        /// </summary>
        public Api.AliasGroup ReferencedAliasGroup {
            get {
                return m_ReferencedAliasGroup;}}

        #endregion

        #region Overriden

        public void Dump(IDumpWriter dumpWriter, string offset) {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(this.Text);}

        public string Text { get { return DumpHelper.DumpValueTypes(this); } }

        #endregion

    }
    #endregion

    #region CubeDimensionSharedDirectAliasGroup

    /// <summary>
    /// CubeDimensionSharedDirectAliasGroup
    /// </summary>
    internal class CubeDimensionSharedDirectAliasGroup
        : CubeDimensionSharedDirectAliasGroup<CubeDimensionSharedDirect, CubeDimensionSharedDirectAliasGroupAliases> {

       /// <summary>
        /// Constructor
        /// </summary>
        internal CubeDimensionSharedDirectAliasGroup(
            CubeDimensionSharedDirect dim,
            Api.AliasGroup ref_ag)
            : base(dim, ref_ag) {
            // Assigned after the base constructor, because the aliases collection reads Dimension
            // and ReferencedAliasGroup from this instance.
            m_Aliases = new CubeDimensionSharedDirectAliasGroupAliases(this);}
    }
    #endregion
}
