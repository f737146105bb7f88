using System;
using System.Drawing;
using System.Windows.Forms;

namespace selroTo.Windows.Forms
{
    /// <summary>
    /// Base of the dialogs: the OK and Cancel buttons at the bottom right and a picture at the bottom
    /// left. Cancel (or Escape) ends a modal dialog with DialogResult.Cancel; OK has no handler here,
    /// each dialog checks its input and sets DialogResult.OK itself.
    /// </summary>
    public partial class fmBase : Form
    {
        public fmBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Puts the buttons and the picture at the bottom of the size the dialog set after this
        /// constructor ran: Mono does not move a base form's anchored controls for that size.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            bnCancel.Location = new Point(ClientSize.Width - 12 - bnCancel.Width, ClientSize.Height - 12 - bnCancel.Height);
            bnOK.Location = new Point(bnCancel.Left - 6 - bnOK.Width, bnCancel.Top);
            pictureBox2.Location = new Point(12, ClientSize.Height - 12 - pictureBox2.Height);
            base.OnLoad(e);
        }
    }
}
