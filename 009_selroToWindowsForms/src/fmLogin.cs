namespace selroTo.Windows.Forms
{
    /// <summary>
    /// Asks for the user name and password to open a database on a server.
    /// </summary>
    public partial class fmLogin : fmBase
    {
        public fmLogin(string strServer, string strDatabase)
        {
            InitializeComponent();
            lblDatabase.Text = strDatabase + " on " + strServer;
        }

        /// <summary>
        /// The user name as typed.
        /// </summary>
        public string strUsername
        {
            get { return txtUsername.Text; }
        }

        /// <summary>
        /// The password as typed.
        /// </summary>
        public string strPassword
        {
            get { return txtPassword.Text; }
        }
    }
}
