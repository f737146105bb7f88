/*
 * A named slice of a cube, holding axes and a slicing condition that are both created with the
 * slice as owner. A slice is built either with its cube or, through the connection constructor,
 * with only the cube's internal id. In the second case CubeId answers from the stored id. The Cube
 * setter then accepts only a cube whose InternalId matches, attaches it once and rebuilds the
 * condition. Marking the slice modified stamps the slice, and the cube too when one is attached.
 */
using System;
using selroTo;
using selroTo.ProxyObjects;
using System.Diagnostics.CodeAnalysis;

namespace selroTo.GarroRen.Impl
{
    using a = selroTo.Api;
    using selroTo.ProxyObjects;
    using a2 = selroTo.Api.Old;

    internal class Slice : ResettableObject, a.Slice
    {
        /// <summary>
        /// Null for a slice built from a cube id alone, until Cube is set.
        /// </summary>
        private DBCube m_cube;
        private bool m_locked;
        private Axes m_axes;
        private SlicingCondition m_condition;

        public Slice(DBCube cube)
            : base(cube.Connection, a.MetaType.Slice)
        {
            init(cube);
        }

        public Slice(DBCube cube, string name)
            : base(cube.Connection, name, a.MetaType.Slice)
        {
            init(cube);
        }

        private void init(DBCube cube)
        {
            m_cube = cube;
            m_axes = new Axes(this);
            m_condition = new SlicingCondition(this);
        }

        /// <summary>
        /// Set only by the connection-based constructor, and zero for slices built with a cube.
        /// </summary>
        private uint cubeId;
        internal uint CubeId
        {
            get
            {
                // Prefers the attached cube's id, so both construction paths answer the same way.
                if (m_cube != null) return m_cube.InternalId; else return cubeId;
            }
        }
        public DBCube Cube
        {
            get { return m_cube; }
            [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
            set
            {
                // A slice constructed with a cube has cubeId 0, so assigning Cube to it throws
                // AccessViolationException before any other check.
                if (cubeId == 0)
                {
                    throw new AccessViolationException();
                }
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                if (cubeId != value.InternalId)
                {
                    throw new ArgumentException();
                }
                // Only the first matching assignment attaches; a later one with the same id is
                // accepted without effect.
                if (m_cube == null)
                {
                    m_cube = value;
                    // The condition is made again after the cube is attached, replacing the one
                    // built without it.
                    m_condition = new SlicingCondition(this);
                }
            }
        }
        public SlicingCondition Page { get { return m_condition; } }

        a.Cube a.Slice.Cube { get { return this.Cube; } }
        a.SliceAccessRightGroups a.Slice.Groups { get { return this.Groups; } }
        public bool Locked { get { return m_locked; } }
        public a.Axes Axes { get { return m_axes; } }
        a.SlicingCondition a.Slice.Page { get { return this.Page; } }
        #region Overrides of ResettableObject

        public override void Dump(a.IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.WriteLine(offset + "Dump not implemented");
        }

        /// <summary>
        /// Does nothing; slice state is not reloaded.
        /// </summary>
        public override void Reset()
        {
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public override bool IsModified 
        { 
            get { return m_nIsModified; }
            set
            {
                m_nIsModified = value;
                if (m_nIsModified)
                {
                    UpdateTimestamp();
                    // A slice built from an id alone has no cube to touch until Cube is set.
                    if (m_cube != null) m_cube.UpdateTimestamp();
                }
            }
        }
        #endregion

        public Slice(DBCube cube, a2.SliceInfo i) : base(cube.Connection, i, a.MetaType.Slice)
        {
            this.init(cube);
        }

        /// <summary>
        /// Leaves m_cube null; the cube can be attached later through the Cube setter, which checks
        /// it against cubeId.
        /// </summary>
        public Slice(a.Connection conn, uint cubeId, a2.SliceInfo i)
            : base(conn, i, a.MetaType.Slice)
        {
            this.cubeId = cubeId;
            this.m_axes = new Axes(this);
            this.m_condition = new SlicingCondition(this);
        }

        /// <summary>
        /// The ADO provider keeps no slices on the server: no axis dimensions to read.
        /// </summary>
        internal string[][] ReadAxis(a.AxisType axis)
        {
            return new string[0][];
        }

        public a.SliceAccessRightGroups Groups { get { return groups; } }
        private a.SliceAccessRightGroups groups;
    }
}
