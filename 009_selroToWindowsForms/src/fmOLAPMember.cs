using System;
using System.Windows.Forms;
using selroTo.Api;

namespace selroTo.Windows.Forms
{
    /// <summary>
    /// Picks one member of a dimension through ucMemberSelection.
    /// </summary>
    public partial class fmOLAPMember : fmBase
    {
        private Member m_mSelectedMember;

        public fmOLAPMember(Dimension dDimension)
        {
            InitializeComponent();
            ucMemberSelection1.dDimension = dDimension;
        }

        /// <summary>
        /// The member selected in the list or the hierarchy when OK was clicked (kept, because a
        /// tree view may drop its selection once the dialog is closed).
        /// </summary>
        public Member SelectedMember
        {
            get { return m_mSelectedMember; }
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            m_mSelectedMember = ucMemberSelection1.SelectedMember;
            if (m_mSelectedMember != null) DialogResult = DialogResult.OK;
        }
    }
}
