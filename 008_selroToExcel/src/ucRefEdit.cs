using System;
using System.Windows.Forms;

namespace selroTo.Excel
{
    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// A cell reference box: shows the external address of the chosen range, reads a typed
    /// address back into a range, and, while bHasFocus is set and its form is shown, follows the
    /// selection the user makes on the sheets.
    /// </summary>
    public partial class ucRefEdit : UserControl
    {
        private Excel._Application m_xlApp;
        private Excel.Range m_rSelected;
        private bool m_bHasFocus;
        private bool m_bChanging;
        private bool m_bDirty;

        public ucRefEdit()
        {
            InitializeComponent();
        }

        public Excel._Application xlApp
        {
            get { return m_xlApp; }
            set
            {
                if (m_xlApp is Excel.AppEvents_Event)
                    ((Excel.AppEvents_Event)m_xlApp).SheetSelectionChange -= xlApp_SheetSelectionChange;
                m_xlApp = value;
                if (m_xlApp is Excel.AppEvents_Event)
                    ((Excel.AppEvents_Event)m_xlApp).SheetSelectionChange += xlApp_SheetSelectionChange;
            }
        }

        /// <summary>
        /// The chosen range; null when nothing is chosen or the typed text is no address.
        /// </summary>
        public Excel.Range SelectedRange
        {
            get { return m_rSelected; }
            set
            {
                m_rSelected = value;
                m_bChanging = true;
                try
                {
                    tbAddress.Text = value == null ? "" : value.get_Address(true, true, Excel.XlReferenceStyle.xlA1, true, null);
                }
                finally
                {
                    m_bChanging = false;
                }
            }
        }

        public string DisplayText
        {
            get { return tbAddress.Text; }
            set { tbAddress.Text = value; }
        }

        /// <summary>
        /// While set, each selection change on a sheet becomes the chosen range, as long as the
        /// form is shown (a wizard not shown yet, or hidden behind a dialog of its own, keeps it).
        /// </summary>
        public bool bHasFocus
        {
            get { return m_bHasFocus; }
            set { m_bHasFocus = value; }
        }

        /// <summary>
        /// Set while the control writes its own text, so the text is not read back as typed.
        /// </summary>
        public bool bChanging
        {
            get { return m_bChanging; }
            set { m_bChanging = value; }
        }

        /// <summary>
        /// Set once the user typed or picked a range.
        /// </summary>
        public bool bDirty
        {
            get { return m_bDirty; }
            set { m_bDirty = value; }
        }

        private void tbAddress_TextChanged(object sender, EventArgs e)
        {
            if (m_bChanging)
                return;
            m_bDirty = true;
            m_rSelected = null;
            if (m_xlApp != null && tbAddress.Text.Trim().Length != 0)
            {
                try
                {
                    m_rSelected = m_xlApp.get_Range(tbAddress.Text.Trim(), Type.Missing);
                }
                catch
                {
                }
            }
        }

        private void bnPick_Click(object sender, EventArgs e)
        {
            m_bHasFocus = true;
        }

        private void xlApp_SheetSelectionChange(object Sh, Excel.Range Target)
        {
            // A closed dialog stops listening.
            if (IsDisposed)
            {
                xlApp = null;
                return;
            }
            if (m_bHasFocus && FindForm() != null && FindForm().Visible)
            {
                SelectedRange = Target;
                m_bDirty = true;
            }
        }
    }
}
