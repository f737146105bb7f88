/*
 * One alias of a member in a database dimension alias group, built in one of two ways. From a
 * member and a new alias name it gets an empty id and internal id 0, which the owning collection's
 * Add treats as not yet stored. From server-side alias info, the alias string serves as both id
 * and name and the internal id is copied over. Reset is passed on to the member, and a dump writes
 * the offset followed by a text of its values. Subscribing to the deleted and updated events
 * always throws NotSupportedException.
 */
using System;
using selroTo.Api;
using selroTo.ProxyObjects;
using Member = selroTo.Api.Member;

namespace selroTo.GarroRen.Impl
{
    internal class DatabaseAlias : Api.Alias, IInlineDumpObject, InternalObject
    {
        protected uint intId;
        protected string m_strId;
        protected string m_strName;
        protected Api.MetaType m_metaType = MetaType.Alias;
        /// <summary>
        /// The timestamp is the moment this object was created, not a value read from the server.
        /// </summary>
        protected DateTime m_lastUpdated = DateTime.Now;
        protected DatabaseDimensionAliasGroup m_group;
        protected Member m_Member;

        /// <summary>
        /// Used by DatabaseDimensionAliasGroupAliases.NewItem; the empty id is what makes that
        /// collection's Add send the alias to the server before caching it.
        /// </summary>
        internal DatabaseAlias(DatabaseDimensionAliasGroup group, Member m, string aliasName)
        {
            intId = 0;
            m_strId = string.Empty;
            m_strName = aliasName;
            m_Member = m;
            m_group = group;
        }

        public Api.Member Member
        {
            get { return m_Member; }
        }

        public Api.AliasGroup Group
        {
            get { return m_group; }
        }

        public void Reset()
        {
            ((IResettable)m_Member).Reset();
        }

        public void Dump(IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(Text);
        }
        public string Text
        {
            get { return DumpHelper.DumpValueTypes(this); }
        }
        #region ObjectFromObjectInfo
        internal DatabaseAlias(DatabaseDimensionAliasGroup group, Api.Old.AliasMemberInfo ai, Api.Member m)
        {
            intId = ai.InternalId;
            m_strId = ai.alias;
            m_strName = ai.alias;
            m_Member = m;
            m_group = group;
        }
        #endregion

        #region Meta Members

        public string Id
        {
            get { return m_strId; }
        }

        public uint InternalId
        {
            get { return intId; }
        }

        public string Name
        {
            get { return m_strName; }
        }

        public Api.MetaType MetaType
        {
            get { return m_metaType; }
        }

        public DateTime LastUpdated
        {
            get { return m_lastUpdated; }
        }

        #endregion

        #region INotifyObject Members

        event NotifyObjectHandler INotifyObject.OnDeleted
        {
            add { throw new NotSupportedException(); }
            remove {  throw new NotSupportedException(); }
        }

        event NotifyObjectHandler INotifyObject.OnUpdated
        {
            add { throw new NotSupportedException();  }
            remove { throw new NotSupportedException(); }
        }

        #endregion
    }
}
