using System;
using selroTo.Api;
using selroTo.Tcp.RW;

namespace selroTo.GarroRen.Impl
{
    /// <summary>
    /// A user or group of one database. A new principal keeps its clear password until it is
    /// added; one read from the server keeps its record key as internal id.
    /// </summary>
    internal abstract class SecurityPrincipal : ResettableObject, Api.SecurityPrincipal
    {
        private DB m_database;
        private string m_password;
        private string m_description = string.Empty;
        private PrincipalType m_type;

        protected SecurityPrincipal(DB db, Tcp.DTO.SecurityGroup gr)
            : base(db.Connection, gr, MetaType.SecurityGroup)
        {
            m_database = db;
            m_description = gr.Description;
            m_type = gr.Type;
        }

        protected SecurityPrincipal(DB db, string name, string password, PrincipalType type)
            : base(db.Connection, name, MetaType.SecurityGroup)
        {
            m_database = db;
            m_password = password;
            m_type = type;
        }

        public DB Database
        {
            get { return m_database; }
        }

        Api.Database Api.SecurityPrincipal.Database
        {
            get { return m_database; }
        }

        public string Password
        {
            get { return m_password; }
        }

        public PrincipalType Type
        {
            get { return m_type; }
        }

        public string Description
        {
            get { return m_description; }
            set
            {
                if (string.Compare(m_description, value) != 0)
                {
                    m_description = value;
                    IsModified = true;
                }
            }
        }

        public bool CanAddDimensionsAndCubes
        {
            get { return ((selroToConnection)m_connection).Proxy.CanAddDimensionsAndCubes(Name); }
        }

        public override bool IsModified
        {
            get { return m_nIsModified; }
            set
            {
                m_nIsModified = value;
                if (m_nIsModified)
                {
                    UpdateTimestamp();
                }
            }
        }

        public void ApplyChanges()
        {
            if (IsModified)
            {
                ((selroToConnection)m_connection).Proxy.ApplyChanges(this);
                IsModified = false;
            }
        }

        public override void Reset()
        {
        }

        public override void Dump(IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(Text);
        }
    }

    /// <summary>
    /// A group and the users that belong to it.
    /// </summary>
    internal class SecurityGroup : SecurityPrincipal, Api.SecurityGroup
    {
        private SecurityPrincipals m_principals;
        private SecurityGroupUsers m_users;

        public SecurityGroup(DB db, Tcp.DTO.SecurityGroup gr, SecurityPrincipals principals)
            : base(db, gr)
        {
            m_principals = principals;
        }

        public SecurityGroup(DB db, string name, string password, SecurityPrincipals principals)
            : base(db, name, password, PrincipalType.Group)
        {
            m_principals = principals;
        }

        public SecurityGroupUsers Users
        {
            get
            {
                if (m_users == null)
                {
                    m_users = new SecurityGroupUsers(this, m_principals);
                }
                return m_users;
            }
        }

        Api.SecurityGroupUsers Api.SecurityGroup.Users
        {
            get { return Users; }
        }

        public bool ContainUser(string userName)
        {
            return Users.Contains(userName);
        }

        public override void Reset()
        {
            if (m_users != null)
            {
                m_users.Reset();
            }
        }
    }

    /// <summary>
    /// A user as a member of one group, keyed by the user's id; its internal id is the key of the
    /// membership record.
    /// </summary>
    internal class SecurityGroupUser : SecurityPrincipal, Api.SecurityGroupUser
    {
        private SecurityGroup m_group;
        private Api.SecurityUser m_user;

        public SecurityGroupUser(SecurityGroup group, Api.SecurityUser user)
            : base(group.Database, user.Name, null, PrincipalType.User)
        {
            m_group = group;
            m_user = user;
            m_strId = user.Id;
        }

        public SecurityGroupUser(SecurityGroup group, Api.SecurityUser user, uint uniqueKey)
            : this(group, user)
        {
            m_nId = uniqueKey;
        }

        public Api.SecurityUser User
        {
            get { return m_user; }
        }

        public Api.SecurityGroup Group
        {
            get { return m_group; }
        }

        public void ChangePassword(string oldPassword, string newPassword)
        {
            m_user.ChangePassword(oldPassword, newPassword);
        }
    }

    /// <summary>
    /// Snapshot of principals handed to the collection events.
    /// </summary>
    internal class SecurityPrincipalsArray : selroTo.Arrays.MetaArray<Api.SecurityPrincipal>
    {
    }

    /// <summary>
    /// The security of one database: whether it is secured, and its users and groups, all read
    /// from one shared list of principals.
    /// </summary>
    internal class Security : ResettableObject, Api.Security
    {
        private DB m_database;
        private SecurityPrincipals m_principals;
        private SecurityGroups m_groups;
        private SecurityUsers m_users;

        public Security(DB database)
            : base(database.Connection, "Security", MetaType.MetaSecurity)
        {
            m_database = database;
            m_strId = m_strName;
            m_principals = new SecurityPrincipals(database);
        }

        public Api.Database Database
        {
            get { return m_database; }
        }

        public SecurityPrincipals Principals
        {
            get { return m_principals; }
        }

        public bool IsSecured
        {
            get { return ((selroToConnection)m_connection).Proxy.IsSecureDatabase; }
            set { ((selroToConnection)m_connection).Proxy.IsSecureDatabase = value; }
        }

        public Api.SecurityGroups Groups
        {
            get
            {
                if (m_groups == null)
                {
                    m_groups = new SecurityGroups(m_principals);
                }
                return m_groups;
            }
        }

        public Api.SecurityUsers Users
        {
            get
            {
                if (m_users == null)
                {
                    m_users = new SecurityUsers(m_principals);
                }
                return m_users;
            }
        }

        public override bool IsModified
        {
            get { return m_nIsModified; }
            set { m_nIsModified = value; }
        }

        /// <summary>
        /// Drops the shared principals and both lists taken from them; the next access reloads.
        /// </summary>
        public override void Reset()
        {
            m_principals.Reset();
            if (m_groups != null)
            {
                m_groups.Reset();
            }
            if (m_users != null)
            {
                m_users.Reset();
            }
        }

        public override void Dump(IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(Text);
        }
    }
}
