using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace InstMgr.Components
{
    /// <summary>
    /// Log-on account of a service: the LocalSystem account, or an account with its password.
    /// </summary>
    public partial class LogOnControl : UserControl
    {
        /// <summary>
        /// Set by SetPasswordFail until the password is typed again.
        /// </summary>
        private bool passwordFail;

        public LogOnControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null for the LocalSystem account.
        /// </summary>
        public string Account
        {
            get { return rbLocalSystem.Checked ? null : txtAccount.Text; }
            set
            {
                bool localSystem = string.IsNullOrEmpty(value) || value.TrimStart('.', '\\') == "LocalSystem";
                rbLocalSystem.Checked = localSystem;
                rbThisAccount.Checked = !localSystem;
                txtAccount.Text = localSystem ? string.Empty : value;
            }
        }

        /// <summary>
        /// Null when no password is given.
        /// </summary>
        public string Password
        {
            get { return rbLocalSystem.Checked || txtPassword.Text.Length == 0 ? null : txtPassword.Text; }
            set { txtPassword.Text = txtConfirm.Text = value ?? string.Empty; }
        }

        public bool WrongPassword
        {
            get { return !rbLocalSystem.Checked && (passwordFail || txtPassword.Text != txtConfirm.Text); }
        }

        /// <summary>
        /// An account is DOMAIN\user (.\user for a local one) or user@domain.
        /// </summary>
        public bool AccountWrongFormat
        {
            get { return !rbLocalSystem.Checked && !Regex.IsMatch(txtAccount.Text, @"^[^\\@\s]+[\\@][^\\@\s]+$"); }
        }

        /// <summary>
        /// The raw input, to show again later.
        /// </summary>
        public object Values
        {
            get { return new object[] { rbLocalSystem.Checked, txtAccount.Text, txtPassword.Text, txtConfirm.Text, passwordFail }; }
            set
            {
                object[] values = value as object[];
                if (values == null)
                    return;
                rbLocalSystem.Checked = (bool)values[0];
                rbThisAccount.Checked = !(bool)values[0];
                txtAccount.Text = (string)values[1];
                txtPassword.Text = (string)values[2];
                txtConfirm.Text = (string)values[3];
                passwordFail = (bool)values[4];
            }
        }

        public void Reset()
        {
            Account = null;
            Password = null;
            passwordFail = false;
        }

        /// <summary>
        /// Clears the password and asks for it again.
        /// </summary>
        public void SetPasswordFail()
        {
            Password = null;
            passwordFail = true;
        }

        private void rbThisAccount_CheckedChanged(object sender, EventArgs e)
        {
            txtAccount.Enabled = txtPassword.Enabled = txtConfirm.Enabled = rbThisAccount.Checked;
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            passwordFail = false;
        }
    }
}
