/*
 * Represents one subset of a database dimension. It is built either from loaded SubsetInfo or from
 * a name alone, and each instance creates its own members collection from the dimension's alias
 * groups. Reset only resets those members. Marking the subset modified refreshes its timestamp and
 * its dimension's, and Dump writes its text with the members nested below.
 */
namespace selroTo.GarroRen.Impl
{
    internal class DatabaseDimensionSubset : ResettableObject, selroTo.Api.Subset
    {
        public DatabaseDimensionSubset(DatabaseDimension dimension, DatabaseDimensionAliasGroups ags, SubsetInfo i)
            : base(dimension.Connection, i, selroTo.Api.MetaType.Subset)
        {
            m_Dimension = dimension;
            m_Members = new DatabaseDimensionSubsetMembers(this, ags);
        }

        /// <summary>
        /// DatabaseDimensionSubsets.NewItem uses this constructor; the object has no SubsetInfo,
        /// and Add sends it to the proxy only while its Id is empty.
        /// </summary>
        public DatabaseDimensionSubset(DatabaseDimension dimension, DatabaseDimensionAliasGroups ags, string name)
            : base(dimension.Connection, name, selroTo.Api.MetaType.Subset)
        {
            m_Dimension = dimension;
            m_Members = new DatabaseDimensionSubsetMembers(this, ags);
        }

        //START IMPLEMENT COM

        selroTo.Api.Dimension selroTo.Api.Subset.Dimension
        {
            get
            {
                return m_Dimension;
            }
        }

        selroTo.Api.ReferencedMembers selroTo.Api.Subset.Members
        {
            get
            {
                return m_Members;
            }
        }

        public override void Reset()
        {
            m_Members.Reset();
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

                // Only a change to true touches the timestamps; clearing the flag leaves them
                // unchanged.
                if (m_nIsModified)
                {
                    UpdateTimestamp();
                    m_Dimension.UpdateTimestamp();
                }
            }
        }

        public DatabaseDimension Dimension
        {
            get
            {
                return m_Dimension;
            }
        }

        public DatabaseDimensionSubsetMembers Members
        {
            get
            {
                return m_Members;
            }
        }

        public override void Dump(selroTo.Api.IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(Text);
            // Members are indented by one extra bar and tab beneath the subset line.
            Members.Dump(dumpWriter, offset + "|\t");
        }

        protected DatabaseDimension m_Dimension;
        protected DatabaseDimensionSubsetMembers m_Members;
    }
}
