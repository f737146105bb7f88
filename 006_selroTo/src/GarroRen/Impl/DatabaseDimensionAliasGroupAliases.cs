/*
 * Caches the aliases of one alias group in a database dimension. The primary map is keyed by alias
 * id and the second map by member id, through the MemberId key function. Items are loaded on first
 * use from the connection's proxy, and each one is paired with the dimension's member for its
 * alias info. Add and both RemoveAt overloads send the change to the server through the proxy
 * before updating the local cache, so a server call that throws leaves the cache as it was.
 */
using System.Collections.Generic;
using selroTo.Api;
using selroTo.Api.Old;

namespace selroTo.GarroRen.Impl
{
    internal class DatabaseDimensionAliasGroupAliases : ResettableMetaCollection2<Alias,AliasMemberInfo,AliasesArray>, Aliases
    {
        protected DatabaseDimension m_Dimension;

        protected DatabaseDimensionAliasGroup m_AliasGroup;

        internal DatabaseDimensionAliasGroupAliases(DatabaseDimension dimension, DatabaseDimensionAliasGroup ag)
            : base(dimension.Connection, new Id2(MemberId))
        {
            m_Dimension = dimension;
            m_AliasGroup = ag;
        }

        /// <summary>
        /// Looks the alias up in the second map, which is keyed by member id; returns null when
        /// that member has no alias, even after a load.
        /// </summary>
        public Alias MemberToAlias(string strMemberId)
        {
            Alias ret;
            if (TryGetValue2(strMemberId, out ret))
                return ret;
            return null;
        }

        /// <summary>
        /// The key here is the alias id, which for loaded aliases equals the alias text.
        /// </summary>
        public Member AliasToMember(string strAlias)
        {
            Alias ret;
            if (TryGetValue(strAlias, out ret))
                return ret.Member;
            return null;
        }

        #region ICollectionDescription Members

        public override string ContainingElementKind
        {
            get { return Localization.ALIAS; }
        }

        public override string TargetCollectionKind
        {
            get { return Localization.Database_ALIASES; }
        }

        #endregion

        /// <summary>
        /// The alias is only created, not stored; pass it to Add to send it to the server and cache
        /// it.
        /// </summary>
        public Alias NewItem(Member member, string aliasName)
        {
            // I'll simply extract the member name in case the member has been passed with its own alias
            Member m = m_Dimension.EnsureNewMember(member.Name);
            Alias a = new DatabaseAlias(m_AliasGroup, m, aliasName);
            return a;
        }

        protected static string MemberId(Alias a)
        {
            return a.Member.Id;
        }

        public DatabaseDimension Dimension
        {
            get { return m_Dimension; }
        }

        #region ResettableCollection Members

        protected override Alias CreateObject(AliasMemberInfo ai)
        {
            return new DatabaseAlias(m_AliasGroup, ai, m_Dimension.EnsureMember(ai));
        }

        protected override System.Collections.Generic.ICollection<AliasMemberInfo> LoadObjectsMeta()
        {
            return (((selroToConnection)m_connection).Proxy.Aliases(m_Dimension.Id, m_AliasGroup.Id));
        }

        #endregion

        #region IResettableMetaCollection2<Alias> Members

        public override void Add(Alias item)
        {
            // An empty id marks an alias that is not yet stored. After the proxy stores it, the id
            // is copied from the cached item found under its name, and an id that is still empty
            // raises exAddItemFailed.
            if (string.IsNullOrEmpty(item.Id))
            {
                try
                {
                    ((selroToConnection)Connection).Proxy.AddItem(item); // could throw
                }
                catch { throw; }
                ((ResettableObject)item).Id = this[item.Name].Id;
                if (string.IsNullOrEmpty(item.Id)) // some item with the same name may be found by the preceeding condition
                    throw new garroRenException("exAddItemFailed", null, item.Name);
            }
            base.Add(item);
        }

        public override void RemoveAt(int nIndex)
        {
            Alias a = this[nIndex];
            ((selroToConnection)Connection).Proxy.Delete(a);
            base.RemoveAt(nIndex);
        }

        public override void RemoveAt(string id)
        {
            Alias a;
            if (TryGetValue(id, out a))
            {
                ((selroToConnection)Connection).Proxy.Delete(a);
                base.RemoveAt(id);
            }
        }
        #endregion

    }
}
