using System;

using selroTo.ProxyObjects;

namespace selroTo.GarroRen.Impl
{
    /// <summary>
    /// Cube-side view of a database alias: identity and meta fields are forwarded, member and group
    /// are mapped to the cube's own objects.
    /// </summary>
    internal class CubeSharedDirectAlias : NotifyObject, selroTo.Api.CubeAlias, IResettable, IInlineDumpObject, InternalObject
    {
        protected selroTo.Api.Alias m_ReferencedAlias;
        protected selroTo.Api.CubeDimension m_Dimension;
        protected selroTo.Api.CubeMember m_Member;
        protected selroTo.Api.CubeAliasGroup m_Group;

        /// <summary>
        /// Member and group are looked up by id in the cube dimension, so both must already exist
        /// there or the indexer lookup fails.
        /// </summary>
        internal CubeSharedDirectAlias(selroTo.Api.CubeDimension dimension, selroTo.Api.Alias ref_alias)
        {
            m_ReferencedAlias = ref_alias;
            m_Dimension = dimension;
            m_Member = m_Dimension.Members[m_ReferencedAlias.Member.Id];
            m_Group = m_Dimension.AliasGroups[m_ReferencedAlias.Group.Id];
        }

        #region InternalObject Members

        public uint InternalId
        {
            get { return ((InternalObject)m_ReferencedAlias).InternalId; }
        }

        #endregion

        #region Identity Members

        public string Id
        {
            get { return m_ReferencedAlias.Id; }
        }

        #endregion

        #region Meta Members

        public string Name
        {
            get { return m_ReferencedAlias.Name; }
        }

        public DateTime LastUpdated
        {
            get { return m_ReferencedAlias.LastUpdated; }
        }

        public selroTo.Api.MetaType MetaType
        {
            get { return m_ReferencedAlias.MetaType; }
        }

        #endregion

        #region CubeAlias Members

        public selroTo.Api.CubeMember Member
        {
            get {
                return m_Member;
            }
        }

        /// <summary>
        /// Explicit interface members return the cube objects through the base alias interface.
        /// </summary>
        selroTo.Api.Member selroTo.Api.Alias.Member
        {
            get {
                return m_Member;
            }
        }
        public selroTo.Api.CubeAliasGroup Group
        {
            get
            {
                return m_Group;
            }
        }

        selroTo.Api.AliasGroup selroTo.Api.Alias.Group
        {
            get {
                return this.Group;
            }
        }
        #endregion

        /// <summary>
        /// Resets the referenced alias first, then looks the member up again since the reset can
        /// change which member it points to. The group is not looked up again.
        /// </summary>
        public void Reset()
        {
            ((IResettable)m_ReferencedAlias).Reset();
            m_Member = m_Dimension.Members[m_ReferencedAlias.Member.Id];
        }
        public void Dump(selroTo.Api.IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(Text);
        }
        public string Text
        {
            get { return DumpHelper.DumpValueTypes(this); }
        }
    }
}
