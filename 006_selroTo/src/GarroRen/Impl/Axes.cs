/*
 * Builds the fixed axis collection of a slice. It holds the column axis at index 0 and the row
 * axis at index 1, and each gets the hide-empty flag and constraint expression passed at
 * construction. LoadObjectsMeta creates the Axis objects directly and CreateObject hands them back
 * unchanged, so the metadata items and the exposed items are the same instances. The one-argument
 * constructor sets both flags to false and both constraints to empty strings.
 */
using System.Collections.Generic;

namespace selroTo.GarroRen.Impl
{
    internal class Axes : ResettableMetaCollection<selroTo.Api.Axis, Axis, selroTo.Api.AxesArray>, selroTo.Api.Axes
    {
        private Slice m_slice;
        private bool m_hideRow;
        private string m_rowConstraint;
        private bool m_hideCol;
        private string m_colConstraint;

        public Axes(Slice slice)
            : this(slice, false, string.Empty, false, string.Empty)
        {
            m_slice = slice;
        }

        public Axes(Slice slice, bool hideRow, string rowConstraint, bool hideCol, string colConstraint)
            : base(slice.Connection)
        {
            m_slice = slice;
            m_hideRow = hideRow;
            m_rowConstraint = rowConstraint;
            m_hideCol = hideCol;
            m_colConstraint = colConstraint;
        }

        protected override ICollection<Axis> LoadObjectsMeta()
        {
            // Column comes before row, so index 0 is always the column axis and index 1 the row
            // axis.
            return new Axis[] {
                new Axis(m_slice, selroTo.Api.AxisType.Column, m_hideCol, m_colConstraint),
                new Axis(m_slice, selroTo.Api.AxisType.Row, m_hideRow, m_rowConstraint)
            };
        }

        protected override selroTo.Api.Axis CreateObject(Axis m)
        {
            // No wrapping happens: the Axis built in LoadObjectsMeta is itself the public item.
            return m;
        }

        //END IMPLEMENT COM

        public override string ContainingElementKind
        {
            get
            {
                return Localization.AXIS;
            }
        }

        public override string TargetCollectionKind
        {
            get
            {
                return Localization.AXES;
            }
        }

        /// <summary>
        /// These four properties keep the construction values; the Axis setters change only the
        /// Axis's own fields, so the values here can differ from the live axes after an edit.
        /// </summary>
        internal bool HideRow
        {
            get
            {
                return m_hideRow;
            }
        }

        internal string RowConstraint
        {
            get
            {
                return m_rowConstraint;
            }
        }

        internal bool HideCol
        {
            get
            {
                return m_hideCol;
            }
        }

        internal string ColConstraint
        {
            get
            {
                return m_colConstraint;
            }
        }
    }
}
