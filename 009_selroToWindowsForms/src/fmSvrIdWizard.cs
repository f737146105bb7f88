using System;
using System.Windows.Forms;
using selroTo.Api;

namespace selroTo.Windows.Forms
{
    /// <summary>
    /// Builds a server id ("provider:host") from a provider and a host name.
    /// </summary>
    public partial class fmSvrIdWizard : fmBase
    {
        public fmSvrIdWizard()
        {
            InitializeComponent();
            foreach (Provider p in Enum.GetValues(typeof(Provider)))
            {
                if (p != Provider.Unknown) cbProvider.Items.Add(p);
            }
            cbProvider.SelectedIndex = 0;
        }

        /// <summary>
        /// The id of the server entered, in the form Factory.Servers.Add takes.
        /// </summary>
        public string ServerId
        {
            get { return Factory.CreateServerId((Provider)cbProvider.SelectedItem, txtHost.Text.Trim()); }
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            if (txtHost.Text.Trim().Length > 0) DialogResult = DialogResult.OK;
        }
    }
}
