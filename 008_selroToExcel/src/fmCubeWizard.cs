using System;
using System.Collections.Generic;
using System.Windows.Forms;
using selroTo.Api;
using selroTo.Excel.garroRen;
using selroTo.Windows.Forms;

namespace selroTo.Excel
{
    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// Writes an OLAPCube formula: a cube of the database an OLAPOpen cell opened, into a chosen
    /// cell. Stand-alone it edits the OLAPCube formula of the active cell; opened from the slice
    /// wizard it hands the new cube cell back to it.
    /// </summary>
    public partial class fmCubeWizard : selroTo.Windows.Forms.fmBase
    {
        private Excel._Application m_xlApp;
        private Excel.Range m_rCell;
        private bool m_bStandAlone;
        private string m_strCube;

        public fmCubeWizard(Excel._Application xlApp)
        {
            InitializeComponent();
            m_xlApp = xlApp;
            // The cell active when the wizard is made; a double-click on it moves the selection
            // on before the wizard shows.
            m_rCell = xlApp.ActiveCell;
            reCube.xlApp = xlApp;
            foreach (KeyValuePair<string, Excel.Range> entry in API.OpenCells)
            {
                ListViewItem lvi = new ListViewItem(new string[] { (string)entry.Value.Value2, entry.Key });
                lvi.Tag = entry.Value;
                lvOLAPOpens.Items.Add(lvi);
            }
        }

        /// <summary>
        /// The OLAPOpen cell whose database is listed; the cube formula goes below it unless
        /// another cell is chosen.
        /// </summary>
        public Excel.Range OLAPOpen
        {
            set
            {
                string strAddress = value.get_Address(true, true, Excel.XlReferenceStyle.xlA1, true, null);
                foreach (ListViewItem lvi in lvOLAPOpens.Items)
                {
                    lvi.Selected = lvi.SubItems[1].Text == strAddress;
                }
                reCube.SelectedRange = value.get_Offset(1, 0);
            }
        }

        public bool bStandAlone
        {
            get { return m_bStandAlone; }
            set { m_bStandAlone = value; }
        }

        private void fmCubeWizard_Load(object sender, EventArgs e)
        {
            if (m_bStandAlone)
            {
                // The cell may hold the formula being edited: its arguments preselect the
                // connection and the cube.
                Excel.Range rCell = m_rCell;
                reCube.SelectedRange = rCell;
                string strFormula = rCell.Formula as string;
                if (strFormula != null && strFormula.ToLower().Contains("olapcube("))
                {
                    string[] sParams = FormulaParam.ParseOLAPParamsFromFormula(strFormula);
                    FormulaParam pOpen = new FormulaParam(sParams[0], m_xlApp);
                    if (sParams.Length > 1)
                        m_strCube = Convert.ToString(new FormulaParam(sParams[1], m_xlApp).Value);
                    if (pOpen.ParamType == ParamType.Reference)
                        OLAPOpen = pOpen.DisplayRange;
                    reCube.SelectedRange = rCell;
                }
            }
            lvOLAPOpens_SelectedIndexChanged(lvOLAPOpens, EventArgs.Empty);
            reCube.bHasFocus = true;
        }

        private void lvOLAPOpens_SelectedIndexChanged(object sender, EventArgs e)
        {
            lvCubes.Items.Clear();
            if (lvOLAPOpens.SelectedItems.Count == 0)
                return;
            Database db;
            if (Factory.Databases.TryGetValue((string)((Excel.Range)lvOLAPOpens.SelectedItems[0].Tag).Value2, out db))
            {
                foreach (Cube cube in db.Cubes)
                {
                    lvCubes.Items.Add(cube.Id).Selected = cube.Id == m_strCube;
                }
                if (lvCubes.SelectedItems.Count == 0 && lvCubes.Items.Count > 0)
                    lvCubes.Items[0].Selected = true;
            }
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvOLAPOpens.SelectedItems.Count == 0 || lvCubes.SelectedItems.Count == 0 || reCube.SelectedRange == null)
                    throw new Exception("Please select the OLAPOpen, the cube and the cell for the formula.");
                Excel.Range rOpen = (Excel.Range)lvOLAPOpens.SelectedItems[0].Tag;
                Excel.Range rCell = reCube.SelectedRange.Cells[1, 1];
                rCell.Formula = string.Format("=OLAPCube({0}, \"{1}\")", rOpen.get_Address(true, true, Excel.XlReferenceStyle.xlA1, true, null), lvCubes.SelectedItems[0].Text);
                rCell.Calculate();
                // The slice wizard lists the new cube cell and moves on with it.
                if (Owner is fmSliceWizard)
                {
                    ((fmSliceWizard)Owner).UpdateOLAPCubes();
                    ((fmSliceWizard)Owner).rCube = rCell;
                }
                Close();
            }
            catch (Exception x)
            {
                ExceptionForm form = new ExceptionForm(x);
                form.ShowDialog();
            }
        }

        private void bnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void fmCubeWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Owner is fmSliceWizard)
            {
                Owner.Show();
            }
        }
    }
}
