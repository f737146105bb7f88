/*
 * Shows the user members of one security group as a view over the shared SecurityPrincipals list.
 * InitSource builds that view from the proxy's SecurityGroup records: a record whose ParentGroupId
 * matches this group's InternalId names a member user by UserId, and that user is looked up in the
 * full principal list. Adding sends the membership to the proxy and then resets, so the list is
 * rebuilt and not added to by hand. Removals go through the full list's connection before the
 * local removal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using selroTo.Api;
using selroTo.Tcp.DTO;

namespace selroTo.GarroRen.Impl
{
    internal class SecurityGroupUsers : ResettableMetaCollectionWithSharedSource<Api.SecurityGroupUser, Api.SecurityPrincipal, SecurityPrincipals, SecurityGroupUsersArray>, Api.SecurityGroupUsers
    {
        private SecurityGroup m_group;

        public SecurityGroupUsers(SecurityGroup group, SecurityPrincipals source)
            : base(source)
        {
            m_group = group;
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

        /// <summary>
        /// An object that is already a SecurityGroupUser passes through unchanged. A bare
        /// SecurityUser is wrapped for this group. Any other principal, such as a group, raises
        /// ArgumentException.
        /// </summary>
        protected override Api.SecurityGroupUser CreateObject(Api.SecurityPrincipal m)
        {
            if (m is Api.SecurityGroupUser)
            {
                return (Api.SecurityGroupUser)m;
            }
            else if (m is Api.SecurityUser)
            {
                return new Impl.SecurityGroupUser(m_group, (Api.SecurityUser)m);
            }
            else
                throw new System.ArgumentException();
        }

        protected override void InitSource()
        {
            // The view is only built while it is empty. Once it has entries, the server is not
            // asked again until something clears it.
            if (m_source.Count == 0)
            {
                selroToConnection connection = (selroToConnection)m_group.Database.Connection;
                ArrayList list =connection.Proxy.MetaObjects(MetaType.SecurityGroup);
                for (int i = 0; i < list.Count; i++)
                {
                    Tcp.DTO.SecurityGroup dataSecurityGroup = (Tcp.DTO.SecurityGroup)list[i];

                    // Only records that belong to this group count. Each one points at a member
                    // through UserId.
                    if (m_group.InternalId == dataSecurityGroup.ParentGroupId)
                    {
                        Api.SecurityUser securityUser = null;
                        // The search is linear over the full principal list, stops at the first
                        // user whose InternalId equals the record's UserId, and skips groups.
                        foreach (Api.SecurityPrincipal principal in m_fullSource)
                        {
                            if (principal is Api.SecurityUser && dataSecurityGroup.UserId == ((InternalObject)principal).InternalId)
                            {
                                securityUser = (Api.SecurityUser)principal;
                                break;
                            }
                        }
                        // A record whose user is not in the full list is skipped without an error.
                        if (securityUser != null)
                        {
                            // The record's UniqueKey goes with the membership, unlike the
                            // two-argument constructor used by Add.
                            m_source.Add(new Impl.SecurityGroupUser(m_group, securityUser, dataSecurityGroup.UniqueKey));
                        }
                    }
                }
            }
        }

        public override void Add(Api.SecurityGroupUser item)
        {
            ((selroToConnection)m_group.Database.Connection).Proxy.AddItem(item);
            // Reset follows the server call in place of a local add, so the new member appears
            // only once the view is rebuilt.
            Reset();
        }

        public override Api.SecurityGroupUser Add(string name)
        {
            Api.SecurityUser user = m_group.Database.Security.Users[name];
            // If the name is already a member, nothing is sent, and the call just returns the
            // existing entry.
            if (!m_map.ContainsKey(name))
            {
                SecurityGroupUser groupUser = new Impl.SecurityGroupUser(m_group, user);
                ((selroToConnection)m_group.Database.Connection).Proxy.AddItem((Api.SecurityGroupUser)groupUser);
                Reset();
            }
            // The result is looked up under the name after the reset, so it is the entry rebuilt
            // in the view and not the local groupUser object.
            return this[name];
        }

        public override void RemoveAt(int nIndex)
        {
            Api.SecurityGroupUser securityUser = List[nIndex];
            ((selroToConnection)m_fullSource.Connection).Proxy.Delete(securityUser);
            base.RemoveAt(nIndex);
        }

        public override void RemoveAt(string id)
        {
            Api.SecurityGroupUser SecurityUser;
            // An unknown id does nothing.
            if (TryGetValue(id, out SecurityUser))
            {
                ((selroToConnection)m_fullSource.Connection).Proxy.Delete(SecurityUser);
                base.RemoveAt(id);
            }
        }
    }
}
