using selroTo.Api;
using selroTo.ProxyObjects;

namespace selroTo.GarroRen.Impl {

    /// <summary>
    /// Aliases of one alias group, keyed by alias name and secondly by the aliased member id.
    /// </summary>
    internal class DatabaseDimensionAliasGroupAliases : ResettableMetaCollection2<Api.Alias, DatabaseAlias, AliasesArray>, Api.Aliases
    {
        protected DatabaseDimension m_Dimension;
        protected DatabaseDimensionAliasGroup m_AliasGroup;

        internal DatabaseDimensionAliasGroupAliases(DatabaseDimension dimension, DatabaseDimensionAliasGroup ag) :
            base(dimension.Connection, MemberId)
        {
            m_Dimension = dimension;
            m_AliasGroup = ag;
        }

        /// <summary>
        /// Looks up by member id through the second key; null when the member has no alias.
        /// </summary>
        public Api.Alias MemberToAlias(string strMemberId)
        {
            Api.Alias a;
            if (TryGetValue2(strMemberId, out a))
                return a;
            else
                return null;
        }

        public Api.Member AliasToMember(string strAlias)
        {
            Api.Alias a;
            if (TryGetValue(strAlias, out a))
                return a.Member;
            return null;
        }

        public override string ContainingElementKind
        {
            get { return Localization.ALIAS; }
        }

        public override string TargetCollectionKind
        {
            get { return Localization.Database_ALIASES; }
        }

        /// <summary>
        /// Builds an unsaved alias; it gets an Id only after Add sends it to the server.
        /// </summary>
        public Api.Alias NewItem(Api.Member member, string aliasName)
        {
            return new DatabaseAlias(m_AliasGroup, m_Dimension.EnsureNewMember(member.Name), aliasName);
        }

        /// <summary>
        /// Second-key function: an alias is found by the id of its member.
        /// </summary>
        protected static string MemberId(Api.Alias a)
        {
            return a.Member.Id;
        }

        public DatabaseDimension Dimension
        {
            get { return m_Dimension; }
        }
        protected override Api.Alias CreateObject(DatabaseAlias ai)
        { return ai; }

        protected override System.Collections.Generic.ICollection<DatabaseAlias> LoadObjectsMeta()
        {
            return ((selroToConnection)Connection).Proxy.MetaObjects<DatabaseAlias>(DatabaseAlias.CreateReadCreator(m_AliasGroup), m_AliasGroup, m_AliasGroup.Dimension);
        }

        /// <summary>
        /// Only items without an Id are sent; already saved items are ignored silently.
        /// </summary>
        public override void Add(Api.Alias item)
        {
            if (string.IsNullOrEmpty(item.Id))
            {
                try
                {
                    ((selroToConnection)Connection).Proxy.Add((DatabaseAlias)item, m_Dimension);
                }
                catch
                {
                    throw;
                }
                // The server add is expected to assign the Id; still empty means the add failed.
                if (string.IsNullOrEmpty(item.Id))
                {
                    throw new garroRenException("exAddItemFailed", null, item.Name);
                }
                base.Add(item);
            }
        }

        /// <summary>
        /// Deletes on the server first, then from the cache, so a server error leaves the cache
        /// intact.
        /// </summary>
        public override void RemoveAt(int nIndex)
        {
            Api.Alias a = this[nIndex];
            ((selroToConnection)Connection).Proxy.Delete((DatabaseAlias)a, m_Dimension);
            base.RemoveAt(nIndex);
        }

        public override void RemoveAt(string id)
        {
            Api.Alias a;
            if (!TryGetValue(id, out a))
                return;
            ((selroToConnection)Connection).Proxy.Delete((DatabaseAlias)a, m_Dimension);
            base.RemoveAt(id);
        }

    }
}
