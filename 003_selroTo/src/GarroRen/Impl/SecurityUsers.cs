/*
 * Shows only the users from the shared SecurityPrincipals list, filtered by type when the view is
 * empty. Adding a user sends it through the full list's connection, resets the full list and then
 * this view, and takes the server Id from the entry found under the user's name. Removals delete
 * on the server before the local removal. NewItem builds an unsent user for the full list's
 * database.
 */
using System;
using selroTo.Api;
using selroTo.Tcp.DTO;

namespace selroTo.GarroRen.Impl
{
    internal class SecurityUsers : ResettableMetaCollectionWithSharedSource<Api.SecurityUser, Api.SecurityPrincipal, SecurityPrincipals, SecurityUsersArray>, Api.SecurityUsers
    {
        public SecurityUsers(SecurityPrincipals source)
            : base(source)
        {
            // Filling the view here means it holds the users already in the shared list.
            InitSource();
        }

        public override string ContainingElementKind
        {
            get
            {
                return Localization.USER;
            }
        }

        public override string TargetCollectionKind
        {
            get
            {
                return Localization.USERS;
            }
        }

        protected override Api.SecurityUser CreateObject(Api.SecurityPrincipal m)
        {
            // Any principal that is not a user, such as a group, is rejected with
            // ArgumentException.
            if (m is Api.SecurityUser)
            {
                return (Api.SecurityUser)m;
            }
            else
                throw new System.ArgumentException();
        }

        protected override void InitSource()
        {
            // The view is built only while it is empty, so it copies from the shared list only
            // after a reset has cleared it.
            if (m_source.Count == 0)
            {
                foreach (Api.SecurityPrincipal principal in m_fullSource)
                {
                    if (principal is Api.SecurityUser)
                    {
                        m_source.Add(principal);
                    }
                }
            }
        }

        public override void Add(Api.SecurityUser item)
        {
            // An item that already has an Id is neither sent nor added.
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
                // The shared list is reset first, since this view's InitSource copies from it.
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
            Api.SecurityUser user = List[nIndex];
            ((selroToConnection)m_fullSource.Connection).Proxy.Delete((SecurityPrincipal)user);
            base.RemoveAt(nIndex);
        }

        public override void RemoveAt(string id)
        {
            Api.SecurityUser SecurityUser;
            // An id that is not found is ignored.
            if (TryGetValue(id, out SecurityUser))
            {
                ((selroToConnection)m_fullSource.Connection).Proxy.Delete((SecurityPrincipal)SecurityUser);
                base.RemoveAt(id);
            }
        }

        public Api.SecurityUser NewItem(string userName, string password)
        {
            return new Impl.SecurityUser(m_fullSource.Database, userName, password);
        }
    }
}
