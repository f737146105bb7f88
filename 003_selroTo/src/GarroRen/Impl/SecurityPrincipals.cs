/*
 * Loads every security principal of a database, groups and users alike, from one proxy request for
 * SecurityGroup records. The records are turned into SecurityGroup or SecurityUser objects by
 * their Type, and SecurityGroups, SecurityUsers and SecurityGroupUsers read from this list as
 * their shared source. Adding a principal sends it, resets the list, and copies the server Id from
 * the entry found under its name.
 */
using System.Collections;
using System.Collections.Generic;
using selroTo.Api;
using selroTo.Tcp.DTO;

namespace selroTo.GarroRen.Impl
{
    internal class SecurityPrincipals : UpdatableResettableMetaCollection<Api.SecurityPrincipal, SecurityPrincipal, SecurityPrincipalsArray>, Api.SecurityPrincipals
    {
        protected DB database;

        public SecurityPrincipals(DB database)
            : base(database.Connection)
        {
            this.database = database;
        }

        internal DB Database
        {
            get { return database; }
        }

        protected override System.Collections.Generic.ICollection<SecurityPrincipal> LoadObjectsMeta()
        {
            // One request returns both groups and users. Each one is a Tcp.DTO.SecurityGroup
            // record that is told apart by its Type field.
            ArrayList list =
                ((selroToConnection)m_connection).Proxy.MetaObjects(Api.MetaType.SecurityGroup);
            List<SecurityPrincipal> securityPrincipals = new List<SecurityPrincipal>();
            for (int i = 0; i < list.Count; i++)
            {
                Tcp.DTO.SecurityGroup dataSecurityGroup = (Tcp.DTO.SecurityGroup)list[i];
                // Records with an empty or null name are left out of the list.
                if (!string.IsNullOrEmpty(dataSecurityGroup.Name))
                {
                    if (dataSecurityGroup.Type == Api.PrincipalType.Group)
                    {
                        // The match ignores case, so "administrator" or "ADMINISTRATOR" is stored
                        // as "Administrators".
                        if (string.Compare(dataSecurityGroup.Name, "Administrator", true) == 0)
                        {
                            dataSecurityGroup.Name = "Administrators";
                        }
                        // Each group gets this list, so it can resolve principals from the same
                        // source.
                        securityPrincipals.Add(new Impl.SecurityGroup(
                            Database,
                            dataSecurityGroup,
                            this));
                    }
                    else if (dataSecurityGroup.Type == Api.PrincipalType.User)
                    {
                        // A record whose Type is neither Group nor User is dropped.
                        securityPrincipals.Add(new Impl.SecurityUser(
                            Database,
                            dataSecurityGroup));
                    }
                }
            }
            // Returned as an array, so the base class gets a fixed-size collection.
            return securityPrincipals.ToArray();
        }

        protected override Api.SecurityPrincipal CreateObject(SecurityPrincipal m)
        {
            return m;
        }

        public override string ContainingElementKind
        {
            get
            {
                return Localization.PRINCIPAL;
            }
        }

        public override string TargetCollectionKind
        {
            get
            {
                return Localization.PRINCIPALS;
            }
        }

        public override void Add(Api.SecurityPrincipal item)
        {
            // Only principals with no Id are sent. An item that already has one is left alone.
            if (string.IsNullOrEmpty(item.Id))
            {
                SecurityPrincipal principal = (SecurityPrincipal)item;
                try
                {
                    ((selroToConnection)Connection).Proxy.AddItem(principal);
                    // The reset is inside the try, so a failed AddItem skips it and the list keeps
                    // its current contents.
                    Reset();
                }
                catch
                {
                    throw;
                }
                // Only the Id is copied onto the caller's object, from the entry found under the
                // same name. The check that follows treats an empty Id as a failed add.
                principal.Id = ((SecurityPrincipal)this[item.Name]).Id;
                if (string.IsNullOrEmpty(principal.Id))
                {
                    throw new garroRenException("exAddItemFailed", null, new object[] {
                        principal.Name
                    });
                }
            }
        }
    }
}
