namespace InstMgr.Components
{
    partial class LogOnControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbLogOn;
        private System.Windows.Forms.RadioButton rbLocalSystem;
        private System.Windows.Forms.RadioButton rbThisAccount;
        private System.Windows.Forms.TextBox txtAccount;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblConfirm;
        private System.Windows.Forms.TextBox txtConfirm;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbLogOn = new System.Windows.Forms.GroupBox();
            this.rbLocalSystem = new System.Windows.Forms.RadioButton();
            this.rbThisAccount = new System.Windows.Forms.RadioButton();
            this.txtAccount = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblConfirm = new System.Windows.Forms.Label();
            this.txtConfirm = new System.Windows.Forms.TextBox();
            this.gbLogOn.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbLogOn
            // 
            this.gbLogOn.Controls.Add(this.rbLocalSystem);
            this.gbLogOn.Controls.Add(this.rbThisAccount);
            this.gbLogOn.Controls.Add(this.txtAccount);
            this.gbLogOn.Controls.Add(this.lblPassword);
            this.gbLogOn.Controls.Add(this.txtPassword);
            this.gbLogOn.Controls.Add(this.lblConfirm);
            this.gbLogOn.Controls.Add(this.txtConfirm);
            this.gbLogOn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbLogOn.Name = "gbLogOn";
            this.gbLogOn.Text = "Log on as";
            // 
            // rbLocalSystem
            // 
            this.rbLocalSystem.AutoSize = true;
            this.rbLocalSystem.Checked = true;
            this.rbLocalSystem.Location = new System.Drawing.Point(8, 20);
            this.rbLocalSystem.Name = "rbLocalSystem";
            this.rbLocalSystem.TabIndex = 0;
            this.rbLocalSystem.Text = "Local System account";
            // 
            // rbThisAccount
            // 
            this.rbThisAccount.AutoSize = true;
            this.rbThisAccount.Location = new System.Drawing.Point(8, 45);
            this.rbThisAccount.Name = "rbThisAccount";
            this.rbThisAccount.TabIndex = 1;
            this.rbThisAccount.Text = "This account:";
            this.rbThisAccount.CheckedChanged += new System.EventHandler(this.rbThisAccount_CheckedChanged);
            // 
            // txtAccount
            // 
            this.txtAccount.Enabled = false;
            this.txtAccount.Location = new System.Drawing.Point(120, 44);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.Size = new System.Drawing.Size(240, 20);
            this.txtAccount.TabIndex = 2;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(24, 73);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Enabled = false;
            this.txtPassword.Location = new System.Drawing.Point(120, 70);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(240, 20);
            this.txtPassword.TabIndex = 3;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // lblConfirm
            // 
            this.lblConfirm.AutoSize = true;
            this.lblConfirm.Location = new System.Drawing.Point(24, 99);
            this.lblConfirm.Name = "lblConfirm";
            this.lblConfirm.Text = "Confirm password:";
            // 
            // txtConfirm
            // 
            this.txtConfirm.Enabled = false;
            this.txtConfirm.Location = new System.Drawing.Point(120, 96);
            this.txtConfirm.Name = "txtConfirm";
            this.txtConfirm.Size = new System.Drawing.Size(240, 20);
            this.txtConfirm.TabIndex = 4;
            this.txtConfirm.UseSystemPasswordChar = true;
            // 
            // LogOnControl
            // 
            this.Controls.Add(this.gbLogOn);
            this.Name = "LogOnControl";
            this.Size = new System.Drawing.Size(376, 138);
            this.gbLogOn.ResumeLayout(false);
            this.gbLogOn.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
