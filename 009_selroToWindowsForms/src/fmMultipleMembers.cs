using System;
using System.Windows.Forms;
using selroTo.Api;

namespace selroTo.Windows.Forms
{
    /// <summary>
    /// Builds an ordered list of members of a dimension through ucMultipleMemberSelection.
    /// </summary>
    public partial class fmMultipleMembers : fmBase
    {
        public fmMultipleMembers(Dimension dDimension)
        {
            InitializeComponent();
            ucMultipleMemberSelection1.dDimension = dDimension;
        }

        /// <summary>
        /// Opens with the given members already in the list.
        /// </summary>
        public fmMultipleMembers(Dimension dDimension, Member[] mmSelectedMembers)
            : this(dDimension)
        {
            ucMultipleMemberSelection1.SelectedMembers = mmSelectedMembers;
        }

        /// <summary>
        /// The members of the list, in its order.
        /// </summary>
        public Member[] SelectedMembers
        {
            get { return ucMultipleMemberSelection1.SelectedMembers; }
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            if (SelectedMembers.Length > 0) DialogResult = DialogResult.OK;
        }
    }
}
