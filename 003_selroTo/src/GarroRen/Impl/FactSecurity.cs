/*
 * Holds one fact-security rule of a DBCube: a rule string and a FactDataState, plus lockedGroup,
 * groupId and level, which are carried through serialization only. Instances come from
 * DataSecurity records, from names, or blank, in which case they act as IReadCreator factories for
 * loading. The Rule and State setters set IsModified only on a real change, and ApplyChanges sends
 * the rule to the proxy only while it is modified. Read and Write use a fixed field order ahead of
 * the base fields, and after reading, the Id is set equal to the name.
 */
using selroTo.Api;
using selroTo.Tcp.DTO;
using selroTo.Tcp.RW;

namespace selroTo.GarroRen.Impl
{
    internal class FactSecurity : ResettableObject, Api.FactSecurity, IReadCreator
    {
        private DBCube m_cube;
        private string m_strRule;
        private FactDataState m_nState;
        private int lockedGroup;
        private int groupId;
        private SecurityLevel level;
        public FactSecurity(DBCube cube, DataSecurity rule)
            : base(cube.Connection, rule, MetaType.DataSecurity)
        {
            m_cube = cube;
            m_strRule = rule.SecurityString;
            // The record's State value is cast straight to FactDataState, with no range check.
            m_nState = (selroTo.Api.FactDataState)rule.State;
        }
        /// <summary>
        /// Blank instance with an empty rule and Unlock state. CreateReadCreator and CreateReader
        /// use it as the factory that Read then fills in.
        /// </summary>
        public FactSecurity(DBCube cube)
            : base(cube.Connection, MetaType.DataSecurity)
        {
            m_cube = cube;
            m_strRule = string.Empty;
            m_nState = FactDataState.Unlock;
        }
        public FactSecurity(DBCube cube, string id, string name, uint intId)
            : base(cube.Connection, id, name, intId, MetaType.DataSecurity)
        {
            m_cube = cube;
            m_strRule = string.Empty;
            m_nState = FactDataState.Unlock;
        }
        public FactSecurity(DBCube cube, string name)
            : base(cube.Connection, name, MetaType.DataSecurity)
        {
            m_cube = cube;
            m_strRule = string.Empty;
            m_nState = FactDataState.Unlock;
        }
        public FactSecurity(DBCube cube, string name, string rule, FactDataState state)
            : base(cube.Connection, name, MetaType.DataSecurity)
        {
            m_cube = cube;
            m_strRule = rule;
            m_nState = state;
        }
        public Api.Cube Cube
        {
            get { return m_cube; }
        }
        public string Rule
        {
            get { return m_strRule; }
            set
            {
                // The comparison ignores case, so changing "ABC" to "abc" neither stores the new
                // text nor sets IsModified.
                if (string.Compare(m_strRule, value, true) != 0)
                {
                    m_strRule = value;
                    IsModified = true;
                }
            }
        }
        public FactDataState State
        {
            get { return m_nState; }
            set
            {
                if (m_nState != value)
                {
                    m_nState = value;
                    IsModified = true;
                }
            }
        }
        public override void Reset()
        {
            // Only the rule text is cleared here. State and the other fields keep their values.
            m_strRule = null;
        }
        public override void Dump(IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(Text);
        }
        public override bool IsModified
        {
            get
            {
                return m_nIsModified;
            }
            set
            {
                m_nIsModified = value;
                if (m_nIsModified)
                {
                    // Each time the flag is set to true, m_lastUpdated is stamped with the local
                    // time. Setting it to false leaves the stamp unchanged.
                    m_lastUpdated = System.DateTime.Now;
                }
            }
        }
        public void ApplyChanges()
        {
            // Nothing is sent while the rule is unmodified. A rule is keyed by its name, so a
            // rename applied moves the key along.
            if (IsModified)
            {
                ((selroToConnection)m_connection).Proxy.ApplyChanges(this);
                LoadIdFromName();
            }
        }
        public override void Read(Reader reader)
        {
            // The order is the rule string, then four Int32 values (lockedGroup, state, groupId,
            // level), and then the base fields. Write must keep this same order.
            m_strRule = reader.ReadString();
            lockedGroup = reader.ReadInt32();
            m_nState = (FactDataState)reader.ReadInt32();
            groupId = reader.ReadInt32();
            level = (SecurityLevel)reader.ReadInt32();
            base.Read(reader);
            // The Id is overwritten with the name read by base.Read, so for this type the Id and
            // the name are always equal after a read.
            m_strId = m_strName;
        }
        public override void Write(Writer writer)
        {
            // Mirrors Read field by field, with state and level written as Int32 values.
            writer.Write(m_strRule);
            writer.Write(lockedGroup);
            writer.Write((int)m_nState);
            writer.Write(groupId);
            writer.Write((int)level);
            base.Write(writer);
        }
        public static IReadCreator CreateReadCreator(DBCube cube)
        {
            return new FactSecurity(cube);
        }
        /// <summary>
        /// The new keyword hides the inherited CreateReader. It gives each record a fresh blank
        /// instance bound to the same cube.
        /// </summary>
        public new IRead CreateReader()
        {
            return new FactSecurity(m_cube);
        }
    }
}
