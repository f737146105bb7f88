using System;

namespace selroTo.GarroRen.Impl
{
    using selroTo.Api;
    using selroTo.ProxyObjects;
    using selroTo.Tcp.RW;

    /// <summary>
    /// Alias of a member inside a database dimension alias group; Id is the alias name once loaded.
    /// </summary>
    internal class DatabaseAlias : BaseMetaObject, selroTo.Api.Alias, IResettable, IInlineDumpObject, IReadCreator
    {
        protected UInt32			intId;
		protected String			m_strId;
        protected String            m_strName;
		protected DatabaseDimensionAliasGroup    m_group;
        protected selroTo.Api.Member              m_Member;
        protected MetaType          m_metaType = MetaType.Alias;
        protected DateTime          m_lastUpdated = DateTime.Now;
        private Tcp.DTO.Member member;
        internal DatabaseAlias(DatabaseDimensionAliasGroup group, selroTo.Api.Member m, String aliasName)
		{
			intId = 0;
			m_strId = string.Empty;
			m_strName=aliasName;
			m_Member=m;
			m_group = group;
        }
        public selroTo.Api.Member Member
        {
            get { return m_Member; }
        }
        public selroTo.Api.AliasGroup Group
        {
            get { return m_group; }
        }

        public void Reset()
        {
            ((IResettable)m_Member).Reset();
        }
        public  void Dump(IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(Text);
        }
        public string Text
        {
            get { return DumpHelper.DumpValueTypes(this); }
        }
        /// <summary>
        /// Reader-only instance: mask 1 makes Read also consume the member block through
        /// InputReader.
        /// </summary>
        protected DatabaseAlias( DatabaseDimensionAliasGroup group)
        {
            m_group = group;
            propertyMask = 1;
    }
        #region Id & InternalId implementation
        public override string Id
		{
			get { return m_strId; }
		}
		public override UInt32 InternalId
		{
			get { return intId; }
			set { intId = value;}
		}
		public override String Name
		{
			get { return m_strName; }
			set {m_strName=value;}
		}
        public override MetaType MetaType
        {
            get { return m_metaType; }
            set { m_metaType = value; }		
        }
        public override DateTime LastUpdated
        {
            get
            {
                return m_lastUpdated;
            }
            set
            {
                m_lastUpdated = value;
            }
        }
        public override void LoadIdFromName()
        {
            m_strId=m_strName;
        }
		#endregion
	    /// <summary>
	    /// Group and member internal ids precede the common meta fields; Read expects the same
	    /// prefix.
	    /// </summary>
	    public override void Write(selroTo.Tcp.RW.Writer writer)
		{	
            writer.Write(((InternalObject)m_group).InternalId);
            writer.Write(((InternalObject)m_Member).InternalId);
			base.Write(writer);
        }
        /// <summary>
        /// The leading group and member ids must be consumed to keep the stream aligned, though
        /// they are not stored.
        /// </summary>
        public override void Read(selroTo.Tcp.RW.Reader reader)
        {
            UInt32 groupInternalId = reader.ReadUInt32();
            UInt32 memberInternalId=reader.ReadUInt32();
            base.Read(reader);
            // Id mirrors the name so the collection map can key loaded aliases by name.
            m_strId = m_strName;
            // Member is only resolved when a member block was read, which needs mask bit 1.
            if(member!=null)
            {
                m_Member = this.m_group.Dimension.EnsureMember(member);
            }
        }
        /// <summary>
        /// Flag 1 carries the aliased member, kept until Read resolves it against the dimension.
        /// </summary>
        protected override void InputReader(selroTo.Tcp.RW.Reader reader, uint metaFlag)
        {
            switch (metaFlag)
            {
                case 1:
                    member = new Tcp.DTO.Member(1);
                    member.Read(reader);
                    break;
            };
        }
        /// <summary>
        /// Factory handed to the proxy so each loaded record gets a fresh reader-only alias bound
        /// to this group.
        /// </summary>
        public static IReadCreator CreateReadCreator(DatabaseDimensionAliasGroup group)
        { return new DatabaseAlias(group); }
        public IRead CreateReader()
        { return new DatabaseAlias(m_group); }
    };
}
