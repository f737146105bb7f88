using System;
using System.Windows.Forms;
using selroTo.Api;

namespace selroTo.Windows.Forms
{
    /// <summary>
    /// Picks one of the named subsets of a dimension.
    /// </summary>
    public partial class fmOLAPSubset : fmBase
    {
        public fmOLAPSubset(Dimension dDimension)
        {
            InitializeComponent();
            foreach (Subset ssSubset in dDimension.Subsets)
            {
                lvSubsets.Items.Add(ssSubset.Name).Tag = ssSubset;
            }
        }

        /// <summary>
        /// The subset selected in the list; null when none is.
        /// </summary>
        public Subset SelectedSubset
        {
            get { return lvSubsets.SelectedItems.Count > 0 ? (Subset)lvSubsets.SelectedItems[0].Tag : null; }
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            if (SelectedSubset != null) DialogResult = DialogResult.OK;
        }
    }
}
