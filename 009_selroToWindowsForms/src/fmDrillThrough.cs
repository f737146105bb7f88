using System;
using System.Collections.Generic;
using System.Windows.Forms;
using selroTo.Api;
using selroTo.Excel.garroRen;

namespace selroTo.Windows.Forms
{
    /// <summary>
    /// Sets up a drill through from one cube point: the fields to show and their order, and the
    /// drill-through flags. On OK, DrillThrough is ready for PerformDrillThrough and Render.
    /// </summary>
    public partial class fmDrillThrough : fmBase
    {
        private ExcelDrillThrough m_edtDrillThrough;

        public fmDrillThrough(Coordinate fdpPoint)
        {
            InitializeComponent();
            m_edtDrillThrough = new ExcelDrillThrough(fdpPoint.Cube, fdpPoint);
            List<string> lFields = m_edtDrillThrough.GetDrillThroughFields();
            ucFields.CompleteList = lFields;
            // Every field is shown, in the cube's order, until the user changes the list.
            ucFields.SelectedItems = new List<string>(lFields);
        }

        public ExcelDrillThrough DrillThrough
        {
            get { return m_edtDrillThrough; }
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            m_edtDrillThrough.DisplayOrder = new List<string>(ucFields.SelectedItems);
            m_edtDrillThrough.IsToRelational = cbToRelational.Checked;
            m_edtDrillThrough.IsExpress = cbExpress.Checked;
            m_edtDrillThrough.ShowSummedRelVals = cbSummedValues.Checked;
            DialogResult = DialogResult.OK;
        }
    }
}
