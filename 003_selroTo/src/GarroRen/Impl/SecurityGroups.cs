/*
 * Shows only the groups from the shared SecurityPrincipals list, filtered by type when the view is
 * empty. Adding a group sends it through the full list's connection, resets both the full list and
 * this view, and copies the server Id back from the entry found under the group's name. Removals
 * are sent to the proxy before the local list changes. NewItem builds a group tied to the full
 * list's database, and that group is unsent.
 */
using System;
using selroTo.Api;
using selroTo.Tcp.DTO;

namespace selroTo.GarroRen.Impl
{
    internal class SecurityGroups : ResettableMetaCollectionWithSharedSource<Api.SecurityGroup, Api.SecurityPrincipal, SecurityPrincipals, Api.SecurityGroupsArray>, Api.SecurityGroups
    {
        public SecurityGroups(SecurityPrincipals source)
            : base(source)
        {
            // The view is filled at once, so it holds the groups already in the shared list.
            InitSource();
        }

        public override string ContainingElementKind
        {
            get
            {
                return Localization.GROUP;
            }
        }

        public override string TargetCollectionKind
        {
            get
            {
                return Localization.GROUPS;
            }
        }

        protected override Api.SecurityGroup CreateObject(Api.SecurityPrincipal m)
        {
            // Users and other principals are rejected with ArgumentException, so only groups can
            // enter this view.
            if (m is Api.SecurityGroup)
            {
                return (Api.SecurityGroup)m;
            }
            else
                throw new System.ArgumentException();
        }

        protected override void InitSource()
        {
            if (m_source.Count == 0)
            {
                foreach (Api.SecurityPrincipal principal in m_fullSource)
                {
                    if (principal is Api.SecurityGroup)
                    {
                        m_source.Add(principal);
                    }
                }
            }
        }

        public override void Add(Api.SecurityGroup item)
        {
            if (string.IsNullOrEmpty(item.Id))
            {
                try
                {
                    ((selroToConnection)m_fullSource.Connection).Proxy.AddItem((SecurityPrincipal)item);
                }
                catch
                {
                    throw;
                }
                // The shared list is reset before this view because InitSource copies its entries
                // from the shared list.
                m_fullSource.Reset();
                Reset();
                ((SecurityPrincipal)item).Id = this[item.Name].Id;
                if (string.IsNullOrEmpty(item.Id))
                {
                    throw new garroRenException("exAddItemFailed", null, new object[] {
                        item.Name
                    });
                }
            }
        }

        public override void RemoveAt(int nIndex)
        {
            Api.SecurityGroup group = List[nIndex];
            ((selroToConnection)m_fullSource.Connection).Proxy.Delete((SecurityPrincipal)group);
            base.RemoveAt(nIndex);
        }

        public override void RemoveAt(string id)
        {
            Api.SecurityGroup group;
            if (TryGetValue(id, out group))
            {
                ((selroToConnection)m_fullSource.Connection).Proxy.Delete((SecurityPrincipal)group);
                base.RemoveAt(id);
            }
        }

        public Api.SecurityGroup NewItem(string groupName, string password)
        {
            // The full list is handed to the new group along with the database and the
            // credentials.
            return new Impl.SecurityGroup(m_fullSource.Database, groupName, password, this.m_fullSource);
        }
    }
}
