using System.Windows.Forms;
using InstMgrCore.ServerManagement;

namespace InstMgr.Components
{
    /// <summary>
    /// General settings of a server's service: name, description, binary path and startup type.
    /// </summary>
    public partial class GeneralServerProperties : UserControl
    {
        public GeneralServerProperties()
        {
            InitializeComponent();
        }

        public string ServerName
        {
            get { return txtServerName.Text; }
            set { txtServerName.Text = value; }
        }

        public string Description
        {
            get { return txtDescription.Text; }
            set { txtDescription.Text = value; }
        }

        public string PathToBinary
        {
            get { return txtPathToBinary.Text; }
            set { txtPathToBinary.Text = value; }
        }

        public ServerStartupType StartupType
        {
            get { return (ServerStartupType)cbStartupType.SelectedItem; }
            set { cbStartupType.SelectedItem = value; }
        }

        /// <summary>
        /// The raw input, to show again later.
        /// </summary>
        public object Values
        {
            get { return new object[] { ServerName, Description, PathToBinary, StartupType }; }
            set
            {
                object[] values = value as object[];
                if (values == null)
                    return;
                ServerName = (string)values[0];
                Description = (string)values[1];
                PathToBinary = (string)values[2];
                StartupType = (ServerStartupType)values[3];
            }
        }

        public void Reset()
        {
            ServerName = Description = PathToBinary = string.Empty;
            StartupType = ServerStartupType.Automatic;
        }
    }
}
