using System;
using System.Windows.Forms;
using selroTo.Api;

namespace selroTo.Windows.Forms
{
    /// <summary>
    /// Picks one dimension of a database, or of one of its cubes.
    /// </summary>
    public partial class fmOLAPDimension : fmBase
    {
        private Cube m_cCube;

        public fmOLAPDimension(Database dbDatabase)
        {
            InitializeComponent();
            foreach (Dimension dim in dbDatabase.Dimensions)
            {
                lvDimensions.Items.Add(dim.Name).Tag = dim;
            }
        }

        public fmOLAPDimension(Database dbDatabase, Cube cCube)
        {
            InitializeComponent();
            m_cCube = cCube;
            foreach (CubeDimension dim in cCube.Dimensions)
            {
                lvDimensions.Items.Add(dim.Name).Tag = dim;
            }
        }

        /// <summary>
        /// The cube whose dimensions are listed; null when the database's are.
        /// </summary>
        public Cube Cube
        {
            get { return m_cCube; }
        }

        /// <summary>
        /// The dimension selected in the list (a CubeDimension when a cube is given); null when none is.
        /// </summary>
        public Dimension SelectedDimension
        {
            get { return lvDimensions.SelectedItems.Count > 0 ? (Dimension)lvDimensions.SelectedItems[0].Tag : null; }
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            if (SelectedDimension != null) DialogResult = DialogResult.OK;
        }
    }
}
