using System;
using System.Globalization;
using System.Windows.Forms;
using selroTo.Excel.garroRen;
using selroTo.Windows.Forms;

namespace selroTo.Excel
{
    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// Spreads a total over the selected data-entry cells, evenly or in the proportions of
    /// another row. The values are typed into the cells, so they reach the cube as any entry
    /// does.
    /// </summary>
    public partial class fmSpread : selroTo.Windows.Forms.fmBase
    {
        private ExcelSpread m_esSpread;
        private bool m_bHighlighted;

        public fmSpread(Excel.Range rSelection)
        {
            InitializeComponent();
            m_esSpread = new ExcelSpread(rSelection);
            lblTarget.Text = rSelection.get_Address(false, false, Excel.XlReferenceStyle.xlA1, false, null);
            foreach (SpreadMethod sMethod in SpreadMethods.GetSpreadMethods())
            {
                cbMethod.Items.Add(sMethod);
            }
            cbMethod.SelectedIndex = 0;
        }

        private SpreadMethod SelectedMethod
        {
            get { return (SpreadMethod)cbMethod.SelectedItem; }
        }

        private void cbMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblInstructions.Text = SelectedMethod.Instructions;
        }

        /// <summary>
        /// Takes the value and method into the spread; for "Based on Other Row" the current
        /// selection is the other row, and a single cell stands for the entry cells' columns on
        /// its row.
        /// </summary>
        private void ReadInput(bool bTakeOtherRow)
        {
            m_esSpread.SpreadValue = double.Parse(tbValue.Text, NumberStyles.Float, CultureInfo.CurrentCulture);
            m_esSpread.SpreadMethod = SelectedMethod;
            if (SelectedMethod.SpreadType == SpreadType.OtherRow && bTakeOtherRow)
            {
                Excel.Range rOther = (Excel.Range)m_esSpread.Target.Application.Selection;
                if (rOther.Cells.Count == 1)
                    rOther = m_esSpread.Target.get_Offset(rOther.Row - m_esSpread.Target.Row, 0);
                m_esSpread.OtherRow = rOther;
            }
        }

        private void RemoveHighlight()
        {
            if (m_bHighlighted)
            {
                m_bHighlighted = false;
                m_esSpread.HighlightSpread(true);
            }
        }

        private void bnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                ReadInput(true);
                lblPreview.Text = string.Join("; ", m_esSpread.CalculateSpreadValues().ToArray());
                if (!m_bHighlighted)
                {
                    m_esSpread.HighlightSpread(false);
                    m_bHighlighted = true;
                }
            }
            catch (Exception x)
            {
                ExceptionForm form = new ExceptionForm(x);
                form.ShowDialog();
            }
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            try
            {
                ReadInput(false);
                if (SelectedMethod.SpreadType == SpreadType.OtherRow && m_esSpread.OtherRow == null)
                    throw new Exception("Please select the other row and click the Preview button.");
                RemoveHighlight();
                m_esSpread.WriteSpreadValues();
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

        private void fmSpread_FormClosing(object sender, FormClosingEventArgs e)
        {
            RemoveHighlight();
        }
    }
}
