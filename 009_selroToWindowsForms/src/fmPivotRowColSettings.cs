using System;
using System.Windows.Forms;
using selroTo.Excel.garroRen;
using selroTo.ReportingObjects;

namespace selroTo.Windows.Forms
{
    /// <summary>
    /// Edits the options of the rows or the columns of a pivot: hide or delete empty ones, show member
    /// ids, and the constraint passed to the grid. Works on a copy, handed back through pPivot on OK.
    /// </summary>
    public partial class fmPivotRowColSettings : fmBase
    {
        private Pivot m_pPivot;
        private bool m_bRows;

        public fmPivotRowColSettings(Pivot pPivot, ReportDimensionType rdtAxis)
        {
            InitializeComponent();
            m_pPivot = (Pivot)pPivot.Clone();
            m_bRows = rdtAxis == ReportDimensionType.Row;
            GridParams gp = m_pPivot.GridParams;
            Text = m_bRows ? "Row Options" : "Column Options";
            cbHideEmpty.Checked = m_bRows ? gp.bHideEmptyRows : gp.bHideEmptyCols;
            cbDeleteEmpty.Checked = m_bRows ? m_pPivot.bDeleteEmptyRows : m_pPivot.bDeleteEmptyCols;
            cbDisplayIDs.Checked = m_bRows ? gp.bDisplayRowMemberIDs : gp.bDisplayColumnMemberIDs;
            txtConstraint.Text = m_bRows ? gp.strRowConstraints : gp.strColumnConstraints;
        }

        /// <summary>
        /// The edited copy of the pivot.
        /// </summary>
        public Pivot pPivot
        {
            get { return m_pPivot; }
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            GridParams gp = m_pPivot.GridParams;
            if (m_bRows)
            {
                gp.bHideEmptyRows = cbHideEmpty.Checked;
                m_pPivot.bDeleteEmptyRows = cbDeleteEmpty.Checked;
                gp.bDisplayRowMemberIDs = cbDisplayIDs.Checked;
                gp.strRowConstraints = txtConstraint.Text;
            }
            else
            {
                gp.bHideEmptyCols = cbHideEmpty.Checked;
                m_pPivot.bDeleteEmptyCols = cbDeleteEmpty.Checked;
                gp.bDisplayColumnMemberIDs = cbDisplayIDs.Checked;
                gp.strColumnConstraints = txtConstraint.Text;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
