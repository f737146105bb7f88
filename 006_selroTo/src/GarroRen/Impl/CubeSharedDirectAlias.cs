/*
 * Wraps a shared alias so that it appears inside one cube dimension. Identity and meta values are
 * read straight through from the referenced alias. The member and group are the cube dimension's
 * own objects, looked up by the referenced alias's member and group ids, so the constructor needs
 * that dimension's Members and AliasGroups to already hold those ids. Reset resets the referenced
 * alias first and then looks the member up again so it matches the refreshed member id.
 */
using System;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
    internal class CubeSharedDirectAlias : ProxyObjects.NotifyObject, CubeAlias, IInlineDumpObject, InternalObject
    {
        // reference to direct alias object
        protected Alias m_ReferencedAlias;

        protected CubeDimension m_Dimension;
        protected CubeMember m_Member;
        protected CubeAliasGroup m_Group;

        internal CubeSharedDirectAlias(CubeDimension dimension, Alias ref_alias)
        {
            m_ReferencedAlias = ref_alias;
            m_Dimension = dimension;
            m_Member = m_Dimension.Members[m_ReferencedAlias.Member.Id];
            m_Group = m_Dimension.AliasGroups[m_ReferencedAlias.Group.Id];
        }

        #region Meta Members

        public uint InternalId
        {
            // The referenced alias must also implement InternalObject, or this cast throws
            // InvalidCastException.
            get { return ((InternalObject)m_ReferencedAlias).InternalId; }
        }

        public string Id
        {
            get { return m_ReferencedAlias.Id; }
        }

        public string Name
        {
            get { return m_ReferencedAlias.Name; }
        }

        public selroTo.Api.MetaType MetaType
        {
            get { return m_ReferencedAlias.MetaType; }
        }

        public DateTime LastUpdated
        {
            get { return m_ReferencedAlias.LastUpdated; }
        }
        #endregion

        #region Alias context

        public selroTo.Api.CubeMember Member
        {
            get { return m_Member; }
        }

        Member Alias.Member
        {
            get { return m_Member; }
        }

        public selroTo.Api.CubeAliasGroup Group
        {
            get { return m_Group; }
        }

        AliasGroup Alias.Group
        {
            get { return Group; }
        }
        #endregion

        #region IResettable Members

        public void Reset()
        {
            ((IResettable)m_ReferencedAlias).Reset();
            // Only the member is looked up again; m_Group keeps the group found at construction.
            m_Member = m_Dimension.Members[m_ReferencedAlias.Member.Id];
        }

        #endregion

        public void Dump(IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(Text);
        }
        public string Text
        {
            get { return selroTo.ProxyObjects.DumpHelper.DumpValueTypes(this); }
        }
    }
}
