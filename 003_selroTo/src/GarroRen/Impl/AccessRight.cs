using selroTo.Api;
using selroTo.Tcp.RW;

namespace selroTo.GarroRen.Impl
{
    /// <summary>
    /// The access of one principal to one cube, dimension or slice. A right read from the server
    /// finds its principal by the group id of the record among the database's principals.
    /// </summary>
    internal abstract class AccessRight : ResettableObject, Api.AccessRight
    {
        protected SecurityPrincipals principals;
        private Api.SecurityPrincipal m_principal;
        private Api.Meta m_target;
        private MetaAccess m_access;

        protected AccessRight(Api.SecurityPrincipal principal, Api.Meta target, MetaAccess access, uint intId)
            : base(((IResettableObject)target).Connection, principal.Id, principal.Name, intId, MetaType.MetaSecurity)
        {
            m_principal = principal;
            m_target = target;
            m_access = access;
        }

        protected AccessRight(Api.Meta target, SecurityPrincipals principals)
            : base(((IResettableObject)target).Connection, MetaType.MetaSecurity)
        {
            m_target = target;
            this.principals = principals;
        }

        public Api.SecurityPrincipal Principal
        {
            get { return m_principal; }
        }

        public Api.Meta Target
        {
            get { return m_target; }
        }

        public MetaAccess Access
        {
            get { return m_access; }
            set
            {
                if (m_access != value)
                {
                    m_access = value;
                    IsModified = true;
                }
            }
        }

        /// <summary>
        /// The wire record keeps the access as a plain number, as MetaAccess does.
        /// </summary>
        SecurityLevel Api.AccessRight.Access
        {
            get { return (SecurityLevel)(int)m_access; }
            set { Access = (MetaAccess)(int)value; }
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

        /// <summary>
        /// Group id and access come first as Int32 values, then the base fields.
        /// </summary>
        public override void Read(Reader reader)
        {
            uint groupId = (uint)reader.ReadInt32();
            m_access = (MetaAccess)reader.ReadInt32();
            base.Read(reader);
            LoadIdFromName();
            foreach (Api.SecurityPrincipal principal in principals)
            {
                if (((InternalObject)principal).InternalId == groupId)
                {
                    m_principal = principal;
                    break;
                }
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
}
