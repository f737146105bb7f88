/*
 * Abstract base for subsets of a cube dimension, typed by the dimension D and the members
 * collection M. The same dimension and members objects are exposed through both the Subset and
 * CubeSubset interfaces. Reset only resets the members. Setting IsModified to true refreshes both
 * this object's timestamp and the dimension's.
 */
namespace selroTo.GarroRen.Impl
{
    internal abstract class CubeSubset<D, M> : ResettableObject, selroTo.Api.CubeSubset
        where D : ResettableObject, selroTo.Api.CubeDimension
        where M : class, selroTo.Api.ReferencedCubeMembers, selroTo.Api.ReferencedMembers
    {
        public CubeSubset(D dimension, Identity i)
            : base(dimension.Connection, i, selroTo.Api.MetaType.SUBSET)
        {
            this.m_Dimension = dimension;
        }

        //START IMPLEMENT COM

        selroTo.Api.Dimension selroTo.Api.Subset.Dimension
        {
            get
            {
                return m_Dimension;
            }
        }

        selroTo.Api.CubeDimension selroTo.Api.CubeSubset.Dimension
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

        selroTo.Api.ReferencedCubeMembers selroTo.Api.CubeSubset.Members
        {
            get
            {
                return m_Members;
            }
        }

        /// <summary>
        /// The members must implement IResettable; a null m_Members throws NullReferenceException
        /// here.
        /// </summary>
        public override void Reset()
        {
            ((IResettable)m_Members).Reset();
        }

        public D Dimension
        {
            get
            {
                return m_Dimension;
            }
        }

        public M Members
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
            ((IDumpCollection)Members).Dump(dumpWriter, offset + "|\t");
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

                // Setting false only clears the flag and leaves both timestamps as they are.
                if (m_nIsModified)
                {
                    UpdateTimestamp();
                    m_Dimension.UpdateTimestamp();
                }
            }
        }

        //START DATA

        protected D m_Dimension;
        /// <summary>
        /// M is a class, so this starts as null; a derived class must assign it before Members,
        /// Reset or Dump are used.
        /// </summary>
        protected M m_Members = default(M);

        //END DATA
    }
}
