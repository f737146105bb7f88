using System;
using System.Windows.Forms;

namespace selroTo.Windows.Forms
{
    /// <summary>
    /// Modal error box: the message of an exception above its full text (inner exceptions and stack).
    /// </summary>
    public partial class ExceptionForm : Form
    {
        public ExceptionForm(Exception ex)
        {
            InitializeComponent();
            lblMessage.Text = ex.Message;
            txtDetails.Text = ex.ToString();
        }
    }
}
