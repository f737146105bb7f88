/*
 * A property group stored in a database dimension, holding a properties collection built for that
 * same dimension. It is made either from loaded metadata (PropertyGroupInfo) or by name for a
 * group that is new. Marking it modified stamps both the group and its dimension. Dumping writes
 * the group's text and then its properties one level deeper.
 */
using selroTo;
using selroTo.ProxyObjects;
using a = selroTo.Api;
using System.Diagnostics.CodeAnalysis;

namespace selroTo.GarroRen.Impl
{
    internal class DatabaseDimensionPropertyGroup : ResettableObject, a.PropertyGroup
    {
        protected DatabaseDimension m_Dimension;
        protected DatabaseDimensionPropertyGroupProperties m_Properties;
        internal DatabaseDimensionPropertyGroup(DatabaseDimension dim, PropertyGroupInfo pgi)
            : base(dim.Connection, pgi, a.MetaType.PropertyGroup)
        {
            m_Dimension = dim;
            m_Properties = new DatabaseDimensionPropertyGroupProperties(dim, this);
        }

        internal DatabaseDimensionPropertyGroup(DatabaseDimension dim, string name)
            : base(dim.Connection, name, a.MetaType.PropertyGroup)
        {
            m_Dimension = dim;
            m_Properties = new DatabaseDimensionPropertyGroupProperties(dim, this);
        }

        a.Properties a.PropertyGroup.Properties { get { return this.Properties; } }

        a.Dimension a.PropertyGroup.Dimension { get { return Dimension; } }
        /// <summary>
        /// Returns string.Empty rather than null when no property is bound to the member.
        /// </summary>
        public string MemberToProperty(string strMemberId)
        {
            a.Property p = m_Properties.MemberToProperty(strMemberId);
            if (p != null)
                return p.Value;
            else
                return string.Empty;
        }
        /// <summary>
        /// Resets only the properties; the group's own fields stay as they are.
        /// </summary>
        public override void Reset()
        {
            m_Properties.Reset();
        }
        public override bool IsModified
        {
            get { return m_nIsModified; }
            // Setting true updates this group's timestamp and then the owning dimension's; setting
            // false only clears the flag.
            [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
            set
            {
                m_nIsModified = value;
                if (m_nIsModified)
                {
                    UpdateTimestamp();
                    m_Dimension.UpdateTimestamp();
                }
            }
        }

        public DatabaseDimension Dimension { get { return m_Dimension; } }

        public DatabaseDimensionPropertyGroupProperties Properties { get { return m_Properties; } }

        public override void Dump(a.IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(Text);
            // Adds "|\t" to the offset, so properties print one level deeper than their group.
            Properties.Dump(dumpWriter, offset + "|\t");
        }
    }
}
